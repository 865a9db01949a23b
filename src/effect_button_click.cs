/*
 * Plays this object's AudioSource on click, but only while global sound is on.
 */
using UnityEngine;

public class effect_button_click : MonoBehaviour {

	void OnMouseDown () {
		AudioSource audio = GetComponent<AudioSource> ();
		
		if (btn_MusicAndSound_ingame.is_sound == 1){
			audio.Play();
		}
	}
}
