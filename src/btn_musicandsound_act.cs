/*
 * Drives several menu buttons told apart by object name: music and sound toggles, resume and
 * weapons. Each toggle press adds to a static counter on btn_MusicAndSound_ingame, and an odd
 * count means off. Music off mutes the BGM object's AudioSource, and sound off sets is_sound to 0.
 * Start applies the stored counters again in GameStart, so the toggles keep their state across
 * scene changes.
 */
using UnityEngine;

public class btn_musicandsound_act : MonoBehaviour {
	
	GameObject bgm;
	public GameObject is_on;
	public GameObject is_off;
	// type_menu =1 thi la ingame scene :);
	// type _menu =2 là bên game start;
	public int type_menu;
	public GameObject panel_buy;
	public GameObject panel_option;
	public GameObject panel_act;
	public GameObject panelMo;
	public GameObject btnPlay;
	public GameObject cir;
	public GameObject btn_l;
	// Use this for initialization
	void Start () {

		
		bgm= GameObject.Find("BGM").gameObject;
		
		// In main with type_menu 0, both counters restart at 0 and both toggles show on.
		if(Application.loadedLevelName=="main"&&type_menu==0)
		{
			btn_MusicAndSound_ingame.is_sound = 1;
			btn_MusicAndSound_ingame.count_music=0;
			btn_MusicAndSound_ingame.count_sound=0;
			is_on.SetActive(true);
			is_off.SetActive(false);
		}
		if(Application.loadedLevelName=="GameStart")
		{
			if(this.name=="btn_music")
			{
				// Three presses leave an odd count, so the music is muted.
				if(btn_MusicAndSound_ingame.count_music %2 ==1)
				{
					bgm.GetComponent<AudioSource>().volume=0;
					is_on.SetActive(false);
					is_off.SetActive(true);
				}
				else
				{
					bgm.GetComponent<AudioSource>().volume=1;
					is_on.SetActive(true);
					is_off.SetActive(false);
				}
			}
			if(this.name=="btn_sound")
			{
				if(btn_MusicAndSound_ingame.count_sound %2 ==1)
				{
					btn_MusicAndSound_ingame.is_sound = 0;
					is_on.SetActive(false);
					is_off.SetActive(true);
				}
				else
				{
					btn_MusicAndSound_ingame.is_sound = 1;
					is_on.SetActive(true);
					is_off.SetActive(false);
				}
			}
		}
		// panel con option show lên phía sau
		if(type_menu!=0)
		{
			// Other menus hide both panels at once by setting scale and alpha to 0.
			iTween.ScaleTo(panel_buy, new Vector3(0,0,0),0);
			iTween.FadeTo(panel_buy, 0, 0);
			iTween.ScaleTo(panel_option , new Vector3(0,0,0),0);
			iTween.FadeTo(panel_option, 0, 0);
		}
	}
	
	void OnMouseDown()
	{
		if(this.name=="btn_music")
		{
			btn_MusicAndSound_ingame.count_music++;
			if(btn_MusicAndSound_ingame.count_music %2 ==1)
			{
				bgm.GetComponent<AudioSource>().volume=0;
				is_on.SetActive(false);
				is_off.SetActive(true);
			}
			else
			{
				bgm.GetComponent<AudioSource>().volume=1;
				is_on.SetActive(true);
				is_off.SetActive(false);
			}
		}
		if(this.name=="btn_sound")
		{
			btn_MusicAndSound_ingame.count_sound++;
			if(btn_MusicAndSound_ingame.count_sound %2 ==1)
			{
				btn_MusicAndSound_ingame.is_sound = 0;
				is_on.SetActive(false);
				is_off.SetActive(true);
			}
			else
			{
				btn_MusicAndSound_ingame.is_sound = 1;
				is_on.SetActive(true);
				is_off.SetActive(false);
			}
		}
		if(this.name=="btn_resume")
		{
			btnResume1();
		}
		if(this.name=="btn_weapons")
		{
			iTween.FadeTo(panel_option , 0 , 0.5f);
			// The option panel fades out over 0.5 seconds and only then shrinks to zero, while the
			// buy panel appears at 0.7 scale and fades in.
			iTween.ScaleTo(panel_option , iTween.Hash("scale", new Vector3(0,0,0), "time", 0, "delay",0.5f));
			iTween.ScaleTo(panel_buy , new Vector3(0.7f,0.7f,0.7f),0);
			iTween.FadeTo(panel_buy, 1, 0.5f);
			btn_l.GetComponent<Btn_move_icon>().fa();
		}
	}
	/// <summary>
	/// Hides panelMo and the option panel, then reveals panel_act in GameStart or re-enables
	/// btnPlay and cir in main.
	/// </summary>
	public void btnResume1()
	{
		iTween.FadeTo(panelMo , 0 , 0.5f);
		iTween.FadeTo(panel_option , 0 , 0.5f);
		iTween.ScaleTo(panel_option , iTween.Hash("scale", new Vector3(0,0,0), "time", 0, "delay",0.5f));
		if(Application.loadedLevelName=="GameStart")
		{
			iTween.ScaleTo(panel_act, new Vector3(1,1,1), 0);
			iTween.FadeTo(panel_act, 1, 0.5f);
		}
		if(Application.loadedLevelName=="main")
		{
			btnPlay.SetActive(true);
			cir.SetActive(true);
		}
	}
}
