/*
 * Confirmation buttons are handled by name. btn_no and btn_yes cancel or confirm quitting through
 * previousScene on the grandparent, and btn_yes also quits the application. btn_no_r resumes the
 * game, btn_yes_r spawns attack_final at the origin, and both fade and shrink their panel.
 */
using UnityEngine;

public class Btn_QuitGame : MonoBehaviour {
	public GameObject gm;
	public GameObject attack_final;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if(name == "btn_no"){
			transform.parent.parent.gameObject.GetComponent<previousScene>().dontQuit();
		}
		if(name == "btn_yes"){
			transform.parent.parent.gameObject.GetComponent<previousScene>().quit();
			Application.Quit();
		}
		if(name == "btn_no_r")
		{
			gm.GetComponent<Game_Manager>().game_resume();
			iTween.FadeTo(transform.parent.gameObject,0,0.5f);
			iTween.ScaleTo(transform.parent.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0,"delay",0.4f));
		}
		if(name == "btn_yes_r")
		{
			Instantiate(attack_final,new Vector3(0,0,0),Quaternion.identity);
			iTween.FadeTo(transform.parent.gameObject,0,0.5f);
			iTween.ScaleTo(transform.parent.gameObject,iTween.Hash("scale",new Vector3(0,0,0),"time",0,"delay",0.4f));
		}
		// This runs after every branch, whatever the name, so the grandparent must always have a
		// previousScene component.
		transform.parent.parent.gameObject.GetComponent<previousScene>().tat_panel();
	}
}
