/*
 * Hides the shop and backdrop at start; a click fades them in, then hides the play controls in the
 * main scene or fades out the active panel in GameStart.
 */
using UnityEngine;

public class Btn_Shop : MonoBehaviour {
	public GameObject Shop;
	public GameObject panel_act;
	public GameObject panel_mo;
	public GameObject btnPlay;
	public GameObject Quay;
	void Start () {
		iTween.ScaleTo(Shop,new Vector3(0,0,0),0);iTween.FadeTo(Shop,0,0);iTween.FadeTo(panel_mo,0,0);
	}
	void OnMouseDown () {
		iTween.FadeTo(panel_mo,1,0.5f);
		iTween.ScaleTo(Shop,new Vector3(0.7F,0.7F,0.7F),0);iTween.FadeTo(Shop,1,1);
		if(Application.loadedLevelName=="main"){btnPlay.SetActive(false);Quay.SetActive(false);}
		if(Application.loadedLevelName=="GameStart"){
			iTween.FadeTo(panel_act,0,0.5f);
			// The 0.5s delay lets the fade-out finish before the panel collapses to zero scale.
			iTween.ScaleTo(panel_act,iTween.Hash("scale",new Vector3(0,0,0),"time",0f,"delay",0.5f));
		}
	}
}
