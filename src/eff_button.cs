using UnityEngine;

public class eff_button : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Fade and Destroy share 0.5 s, so they end together.
		iTween.FadeTo(gameObject,0f,0.5f);
		Destroy(gameObject,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
