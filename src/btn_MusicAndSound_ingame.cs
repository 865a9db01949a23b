/*
 * Switches sound effects or background music on and off, picking the branch by whether the object
 * is named btn_sound or btn_music. The static click counters outlive any one button instance, so
 * Awake restores the saved state after a scene reload, while OnMouseDown advances the counter and
 * applies the new state. An odd count means off. is_sound and is_music expose the result to other
 * scripts, which check is_sound before playing clips.
 */
using UnityEngine;

public class btn_MusicAndSound_ingame : MonoBehaviour {
	public GameObject character;
	public Transform bg;
	public GameObject is_on;
	public GameObject is_off;
	/// <summary>
	/// Holds 1 only until a sound button's Awake rewrites it from count_sound.
	/// </summary>
	public static int is_sound = 1;
	public static int is_music = 1;
	public static int count_sound,count_music;
	private GameObject bgm;

	void Awake () {
		// Runs on both buttons, so the scene must contain an object named BGM.
		bgm = GameObject.Find("BGM").gameObject;
		if(name == "btn_sound"){
			// For example, after three sound clicks count_sound is 3, so a reloaded button starts
			// in the off state.
			if(count_sound % 2 == 1)
			{
				is_on.SetActive (false);
				is_off.SetActive (true);
				is_sound = 0;
				character.GetComponent<AudioSource>().volume = 0f;
			}
			else
			{
				is_on.SetActive (true);
				is_off.SetActive (false);
				is_sound = 1;
				character.GetComponent<AudioSource>().volume = 1f;
			}
		}
		if(name == "btn_music"){
			if(count_music % 2 == 1)
			{
				is_music = 0;
				is_on.SetActive (false);
				is_off.SetActive (true);
				bgm.GetComponent<AudioSource>().volume = 0f;
				// Every direct child of bg gets the same volume, so each child needs an
				// AudioSource.
				foreach(Transform b in bg)
					b.gameObject.GetComponent<AudioSource>().volume = 0f;
			}
			else
			{
				is_music = 1;
				is_on.SetActive (true);
				is_off.SetActive (false);
				bgm.GetComponent<AudioSource>().volume = 1f;
				foreach(Transform b in bg)
					b.gameObject.GetComponent<AudioSource>().volume = 1f;
			}
		}
	}
	void OnMouseDown () {
		if(name == "btn_sound"){
			count_sound ++;
			if(count_sound % 2 == 1)
			{
				is_on.SetActive (false);
				is_off.SetActive (true);
				is_sound = 0;
				character.GetComponent<AudioSource>().volume = 0f;
			}
			else
			{
				is_on.SetActive (true);
				is_off.SetActive (false);
				is_sound = 1;
				character.GetComponent<AudioSource>().volume = 1f;
			}
		}
		if(name == "btn_music"){
			count_music ++;
			if(count_music % 2 == 1)
			{
				is_music = 0;
				is_on.SetActive (false);
				is_off.SetActive (true);
				bgm.GetComponent<AudioSource>().volume = 0f;
				foreach(Transform b in bg)
					b.gameObject.GetComponent<AudioSource>().volume = 0f;
			}
			else
			{
				is_music = 1;
				is_on.SetActive (true);
				is_off.SetActive (false);
				bgm.GetComponent<AudioSource>().volume = 1f;
				foreach(Transform b in bg)
					b.gameObject.GetComponent<AudioSource>().volume = 1f;
			}
		}
	}
}
