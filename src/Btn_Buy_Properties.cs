/*
 * Holds one shop item's price and stats and switches which of its buy, equip and apply buttons are
 * visible. BuyShow enables buying only when value is at most the stored Coin and otherwise shows
 * btnMo.
 */
using UnityEngine;

public class Btn_Buy_Properties : MonoBehaviour {
	public int value;
	public int Dame;
	public float speed;
	public float cir ;
	public float defen;
	public string name_sword;
	public GameObject BtnBuy,BtnQuip,BtnApply,btnMo;
	// Use this for initialization
	public void Start () {
		name_sword = name;
	}
	public void BuyShow()
	{
		BtnBuy.SetActive(true);
		BtnQuip.SetActive(false);
		BtnApply.SetActive(false);
		// For example, value 300 with Coin 250 disables the buy collider and shows btnMo.
		if(value <= PlayerPrefs.GetInt("Coin"))
		{
			BtnBuy.GetComponent<BoxCollider2D>().enabled = true;
			btnMo.SetActive(false);
		}
		else
		{
			BtnBuy.GetComponent<BoxCollider2D>().enabled = false;
			btnMo.SetActive(true);
		}
	}
	public void EquipShow()
	{
		BtnBuy.SetActive(false);
		BtnQuip.SetActive(true);
		BtnApply.SetActive(false);
	}
	public void applyShow()
	{
		BtnBuy.SetActive(false);
		BtnQuip.SetActive(true);
		BtnApply.SetActive(true);
	}
}
