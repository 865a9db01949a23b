using UnityEngine;

/// <summary>
/// Shows a number as digit sprites, most significant first, the other slots blank.
/// </summary>
public class Set_number_show : MonoBehaviour {
	public GameObject[] Num;
	public Sprite[] images;

	public void set_num (int number) {
		for( int i = 0; i < Num.Length; i ++)
		{
			Num[i].GetComponent<SpriteRenderer>().sprite = null;
		}
		string digits = number.ToString();
		for( int i = 0; i < digits.Length; i ++)
		{
			Num[i].GetComponent<SpriteRenderer>().sprite = images[digits[i] - '0'];
		}
	}
}
