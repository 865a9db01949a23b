/*
 * A click loads the Game scene and sets BGM volume to full.
 */
using UnityEngine;

public class Btn_PlayGame : MonoBehaviour {
	void OnMouseDown()
	{
		Application.LoadLevel("Game");
		GameObject bgm = GameObject.Find("BGM").gameObject;
		bgm.GetComponent<AudioSource>().volume = 1;
	}
}
