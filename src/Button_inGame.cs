/*
 * In-game panel buttons are routed by GameObject name, and most of them play the click sound and
 * then load a scene through a 0.5 s Invoke rather than at once. btn_ok, btn_rePlay and btn_next
 * call GoogleAdmob's OnMouseDown and OnMouseUp directly on _gm. They also schedule rank_scale,
 * which resets the rank icons after 2 s.
 */
using UnityEngine;

public class Button_inGame : MonoBehaviour {
	public GameObject gm;
	public GameObject panel;
	public GameObject memory;
	public GameObject best_score;
	public GameObject panel_mo;
	public GameObject time_game;
	public Transform rank_par;
	public GameObject btn_option,_gm;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(name=="btn_ok"){
			btn_option.GetComponent<BoxCollider2D>().enabled = true;
			GameObject _bgm = GameObject.Find("BGM").gameObject;
			// BGM switches to the first bgMusic clip, and Play is called only when the source is
			// not already playing.
			_bgm.GetComponent<AudioSource>().clip = _bgm.GetComponent<BgmAoControl>().bgMusic[0];
			if(!_bgm.GetComponent<AudioSource>().isPlaying)
			{
				_bgm.GetComponent<AudioSource>().Play();
			}
			Invoke("rank_scale",2);
			playBtnClick();
			Invoke("loadGameStart",0.5f);
			_gm.GetComponent<GoogleAdmob>().OnMouseDown();
			_gm.GetComponent<GoogleAdmob>().OnMouseUp();
		}
		if(name == "btn_rePlay")
		{
			_gm.GetComponent<GoogleAdmob>().OnMouseDown();
			_gm.GetComponent<GoogleAdmob>().OnMouseUp();
			btn_option.GetComponent<BoxCollider2D>().enabled = true;
			playBtnClick();
			Invoke("rank_scale",2);
			Invoke("loadSceneGame",0.5f);
		}
		if(name =="btn_play_main")
		{
			playBtnClick();
			Invoke("loadGameStart",0.5f);
		}
		if(name == "btn_next")
		{
			_gm.GetComponent<GoogleAdmob>().OnMouseDown();
			_gm.GetComponent<GoogleAdmob>().OnMouseUp();
			iTween.MoveTo(panel,new Vector3(0,8.97f,0),0.5f);
			// If levelChuyen is false, the next level starts in place, the per-level kill and coin
			// counts, best score and overlay are reset, and the timer continues. If it is true,
			// the code switches music and returns to the GameStart scene instead.
			if(!Game_Manager.levelChuyen)
			{
				gm.GetComponent<Game_Manager>().Start();
			}
			memory.GetComponent<Game_m>().count_coin_level=0;
			memory.GetComponent<Game_m>().count_kill_level = 0;
			best_score.SetActive(false);
			iTween.FadeTo(panel_mo,0,0);
			time_game.GetComponent<Time_game>().continue_time();
			Invoke("rank_scale",2);
			btn_option.GetComponent<BoxCollider2D>().enabled = true;
			playBtnClick();
			if(Game_Manager.levelChuyen)
			{
				btn_option.GetComponent<BoxCollider2D>().enabled = true;
				GameObject _bgm = GameObject.Find("BGM").gameObject;
				_bgm.GetComponent<AudioSource>().clip = _bgm.GetComponent<BgmAoControl>().bgMusic[0];
				if(!_bgm.GetComponent<AudioSource>().isPlaying)
				{
					_bgm.GetComponent<AudioSource>().Play();
				}
				Invoke("loadGameStart",0.5f);
			}
		}
	}
	void loadGameStart()
	{
		Application.LoadLevel("GameStart");
	}
	void loadSceneGame()
	{
		Application.LoadLevel("Game");
	}
	void loadSceneMain()
	{
		Application.LoadLevel("main");
	}
	void playBtnClick()
	{
		// An is_sound value of 1 plays the click, and any other value leaves it silent.
		if(btn_MusicAndSound_ingame.is_sound==1)
		{
			AudioSource aus = GetComponent<AudioSource>();
			aus.Play();
		}
	}
	void rank_scale()
	{
		// Each rank child is set to scale 2 and made fully transparent at once.
		foreach(Transform child in rank_par)
		{
			child.localScale = new Vector3(2,2,2);
			iTween.FadeTo(child.gameObject,0,0);
		}
	}
}
