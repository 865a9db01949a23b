/*
 * One shop-button script serves several buttons, and the GameObject name picks the branch. "Buy"
 * opens the confirmation panel, records which item was clicked and shows only that item's preview
 * under sword. "btn_yes" finishes the purchase through Kho_do, deducts the price and refreshes the
 * coin display, while "btn_no" just closes the panel. The two equip buttons tell Kho_do which item
 * to apply, using the parent name or "1", and refresh its buttons and sword.
 */
using UnityEngine;

public class Btn_Buy : MonoBehaviour {

	public GameObject panel_question;
	public GameObject panel_parrent;
	public GameObject btn_equiped;
	public GameObject kho_do;
	public Transform sword;
	/// <summary>
	/// Static, so the name stored by the "Buy" instance can be read by the separate "btn_yes"
	/// instance that confirms the purchase.
	/// </summary>
	static string name_sword_click;
	public GameObject coin;
	public GameObject apply_sword1;
	public GameObject apply_sword2;
	// Use this for initialization
	void Start () {
		// Only the yes-button instance hides the question panel at start, so it is hidden once
		// even though several instances share the panel.
		if(name == "btn_yes")
		{
			iTween.ScaleTo(panel_question,new Vector3(0,0,0),0);
			iTween.FadeTo(panel_question,0,0);
		}
	}
	
	void OnMouseDown(){
		if(name == "Buy")
		{
			iTween.ScaleTo(panel_question,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_question,1,0.5f);
			iTween.FadeTo(panel_parrent,0,0.5f);
			// The parent panel fades over 0.5 s and is scaled to zero only after the fade, via the
			// 0.5 s delay.
			iTween.ScaleTo(panel_parrent,iTween.Hash("scale",new Vector3(0,0,0),"time",0,"delay",0.5f));
			// The clicked item is named by the button's parent, and that name must match a child
			// of sword and a child of kho_do.
			name_sword_click = transform.parent.name;
			foreach(Transform child in sword)
			{
				if(child.name == name_sword_click){
					child.gameObject.SetActive(true);
				}
				else
				{
					child.gameObject.SetActive(false);
				}
			}
		}
		else if(name == "btn_equip")
		{
			kho_do.GetComponent<Kho_do>().re_write_apply(transform.parent.name);
			kho_do.GetComponent<Kho_do>().setActive_Button();
			kho_do.GetComponent<Kho_do>().setup_sword();
			// Default_Sword.Start is called again on both sword objects only when the Game scene
			// is loaded.
			if(Application.loadedLevelName=="Game")
			{
				apply_sword1.GetComponent<Default_Sword>().Start();
				apply_sword2.GetComponent<Default_Sword>().Start();
			}
		}
		else if(name == "btn_equip_default")
		{
			kho_do.GetComponent<Kho_do>().re_write_apply("1");
			kho_do.GetComponent<Kho_do>().setActive_Button();
			kho_do.GetComponent<Kho_do>().setup_sword();
			if(Application.loadedLevelName=="Game")
			{
				apply_sword1.GetComponent<Default_Sword>().Start();
				apply_sword2.GetComponent<Default_Sword>().Start();
			}
		}
		else if(name == "btn_yes")
		{
			kho_do.GetComponent<Kho_do>().re_write_new_sword(name_sword_click);
			kho_do.GetComponent<Kho_do>().setActive_Button();
			iTween.FadeTo(panel_question,0,0.5f);
			iTween.ScaleTo(panel_question,iTween.Hash("scale",new Vector3(0,0,0),"time",0,"delay",0.5f));
			iTween.ScaleTo(panel_parrent,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_parrent,1,0.5f);
			// The price is the value on the matching child of kho_do; for example, Coin 500 with
			// value 300 stores 200.
			PlayerPrefs.SetInt("Coin",PlayerPrefs.GetInt("Coin") - kho_do.transform.FindChild(name_sword_click).gameObject.GetComponent<Btn_Buy_Properties>().value);
			// Coin_controller.Start is rerun after the deduction so the coin display reads the new
			// PlayerPrefs value.
			coin.GetComponent<Coin_controller>().Start();
		}
		else if(name == "btn_no")
		{
			iTween.FadeTo(panel_question,0,0.5f);
			iTween.ScaleTo(panel_question,iTween.Hash("scale",new Vector3(0,0,0),"time",0,"delay",0.5f));
			iTween.ScaleTo(panel_parrent,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_parrent,1,0.5f);
		}
	}
}
