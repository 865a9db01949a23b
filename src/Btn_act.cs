/*
 * Start hides panel_deffi. Clicking btn_change_act shows that panel, and any other button destroys
 * the BGM object and loads the main scene.
 */
using UnityEngine;

public class Btn_act : MonoBehaviour {
	public GameObject panel_deffi;
	public GameObject panel_act;
	public GameObject btn_option;
	public GameObject act1 ;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(panel_deffi,new Vector3(0,0,0),0);
		iTween.FadeTo(panel_deffi,0,0);
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		
		if(name=="btn_change_act")
		{
			iTween.ScaleTo(panel_deffi,new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_deffi,1,0.5f);
			// Disabling btn_option's collider blocks that button while the panel is open.
			btn_option.GetComponent<BoxCollider2D>().enabled = false;
		}
		else
		{
			GameObject bgm = GameObject.Find("BGM").gameObject;
			Destroy(bgm);
			Application.LoadLevel("main");
		}
	}
}
