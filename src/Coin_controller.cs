/*
 * Shows the saved coin total, capped at 99999, as digit sprites. Each digit comes from dividing
 * the remainder by the power of ten for its place; 305 fills Num[0..2] with images 3, 0 and 5.
 */
using UnityEngine;

public class Coin_controller : MonoBehaviour {
	public GameObject[] Num;
	public Sprite[] images;
	int coin ;
	int lengt_;
	int[] mod_ = new int[] {1, 10, 100, 1000, 10000};
	int phan_nguyen;
	int phan_du;
	int vitri;
	
	public void Start () {
		coin = PlayerPrefs.GetInt("Coin");
		if( coin > 99999 )
		{
			coin = 99999;
		}
		
		for( int i = 0; i < Num.Length; i ++)
			{
			  Num[i].GetComponent<SpriteRenderer>().sprite = null ;
			}
		
	    lengt_ = coin.ToString().Length;
		vitri = lengt_;
		phan_du = coin;
		for( int i  = 0; i < lengt_; i ++)
		{
		
			int so =  phan_du/mod_[vitri - 1];
			Num[i].GetComponent<SpriteRenderer>().sprite = images[ so ];
		    phan_du = phan_du % mod_[vitri - 1];
			vitri = vitri - 1;
		}
	}
}
