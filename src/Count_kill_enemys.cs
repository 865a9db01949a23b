/*
 * Counts kills: each Count call increments count and redraws it as digit sprites. It clears all
 * Num slots, then fills them left to right by dividing by place powers of ten, and mod_ covers at
 * most five digits.
 */
using UnityEngine;

public class Count_kill_enemys : MonoBehaviour {
	
	
	public GameObject[] Num;
	public Sprite[] images;
	int lengt_;
	int[] mod_ = new int[] {1, 10, 100, 1000, 10000};
	int phan_nguyen;
	int phan_du;
	int vitri;
	public int  count ;
	
	private void Start()
	{
		count = 0 ;
	}
  public void Count () {
		count ++;
		for( int i = 0; i < Num.Length; i ++)
			{
			  Num[i].GetComponent<SpriteRenderer>().sprite = null ;
			}
		
	    lengt_ = count.ToString().Length;
		vitri = lengt_;
		phan_du = count;
		for( int i  = 0; i < lengt_; i ++)
		{
		
			int so =  phan_du/mod_[vitri - 1];
			Num[i].GetComponent<SpriteRenderer>().sprite = images[ so ];
		    phan_du = phan_du % mod_[vitri - 1];
			vitri = vitri - 1;
		}
	}
	
}
