/*
 * Drives the in-game pause menu from one script shared by many buttons, picking the action by the
 * object's name. Only the Option button's Start hides the panels. Its click pauses the game
 * through Game_Manager and opens the option panel. The other buttons swap between the option, shop
 * and resign panels, resume play or reload the Game scene. Panels open by snapping to 0.7 scale
 * and fading in, and close by fading out, then collapsing to zero scale.
 */
using UnityEngine;

public class btn_shop_ingame : MonoBehaviour {
	public GameObject panel_shop,game_manager;
	public Transform button;
	public GameObject panel_option;
	public GameObject attack_final;
	public GameObject panel_resign;
	public GameObject panel_mo1;
	public GameObject btn_l;
	private int count;



	void Start () {
		// Each panel starts scaled to zero and fully transparent, so it is neither visible nor
		// clickable until a button opens it.
		if(name == "Option"){
			iTween.ScaleTo(panel_shop,new Vector3(0,0,0),0);	
			iTween.FadeTo(panel_shop, 0,0);
			
			iTween.ScaleTo(panel_option,new Vector3(0,0,0),0);	
			iTween.FadeTo(panel_option, 0,0);
			
			iTween.ScaleTo(panel_resign,new Vector3(0,0,0),0);	
			iTween.FadeTo(panel_resign, 0,0);
			
			iTween.FadeTo(panel_mo1, 0,0);
		}
	}


	//--------------------------------
	void OnMouseDown () {
		count ++;
		if(name == "Option"){
			iTween.ScaleTo(panel_option,new Vector3(0.7f,0.7f,0.7f),0f);	
			iTween.FadeTo(panel_option, 1,1f);
			
			// Within this script, only btn_resume calls game_resume to undo this pause.
			game_manager.GetComponent<Game_Manager>().game_pause();
			// Hides button so it can't be pressed while the menu is open; btnResume shows it
			// again.
			button.gameObject.SetActive(false);
			iTween.FadeTo(panel_mo1,1, 0.5f);
		
		}
		else if (name == "btn_resume"){
			btnResume();
			game_manager.GetComponent<Game_Manager>().game_resume();
		}
		else if (name == "btn_replay"){
			Application.LoadLevel("Game");
		}
		else if(name == "btn_weapons"){
			iTween.FadeTo(panel_option, 0, 1f);
			// The scale collapse waits 0.5 s, so the fade is partly visible before the panel
			// shrinks away and stops taking clicks.
			iTween.ScaleTo(panel_option,  iTween.Hash("scale",new Vector3(0,0,0),"time",0.0f,"delay",0.5f));
			
			iTween.ScaleTo(panel_shop,new Vector3(0.7f,0.7f,0.7f),0f);	
			iTween.FadeTo(panel_shop, 1,1f);
			
			btn_l.GetComponent<Btn_move_icon>().fa();
		}
		else if(name == "btn_back"){
			iTween.FadeTo(panel_shop, 0,1f);
			iTween.ScaleTo(panel_shop,  iTween.Hash("scale",new Vector3(0,0,0),"time",0.0f,"delay",0.5f));
			
			iTween.ScaleTo(panel_option,new Vector3(0.7f,0.7f,0.7f),0f);	
			iTween.FadeTo(panel_option, 1,1f);
		}
		else if (name == "btn_resign"){
			btnResign();
		}
		else if (name == "btn_yes_r"){
			// attack_final appears at the world origin, and the resign panel then closes like the
			// others.
			Instantiate(attack_final ,new Vector3(0,0,0),Quaternion.identity);
			iTween.FadeTo(panel_resign,0,0.5f);
			iTween.ScaleTo(panel_resign,  iTween.Hash("scale",new Vector3(0,0,0),"time",0.0f,"delay",0.5f));
		}
		else if (name == "btn_no_r"){
			iTween.ScaleTo(panel_option,new Vector3(0.7f,0.7f,0.7f),0f);
			iTween.FadeTo(panel_option, 1,1f);
			iTween.FadeTo(panel_resign,0,0f);
			iTween.ScaleTo(panel_resign,  iTween.Hash("scale",new Vector3(0,0,0),"time",0.0f,"delay",0.5f));
		}
	}
	/// <summary>
	/// Undoes the visual changes of the Option click, but leaves unpausing to the caller.
	/// </summary>
	public void btnResume()
	{
		iTween.FadeTo(panel_option, 0,1f);
		iTween.ScaleTo(panel_option,  iTween.Hash("scale",new Vector3(0,0,0),"time",0.0f,"delay",0.5f));
		button.gameObject.SetActive(true);
		
		iTween.FadeTo(panel_mo1,0, 0.3f);
	}
	//----------
	public void btnResign()
	{
		// Here the option panel turns transparent at once, not over a second, before the resign
		// panel fades in.
		iTween.FadeTo(panel_option, 0,0f);
		iTween.ScaleTo(panel_option,  iTween.Hash("scale",new Vector3(0,0,0),"time",0.0f,"delay",0.5f));
		iTween.ScaleTo(panel_resign,new Vector3(0.7f,0.7f,0.7f),0f);
		iTween.FadeTo(panel_resign, 1,1f);
	}
}
