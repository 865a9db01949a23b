/*
 * Act button on the level map. atv enables its collider only when value is at most
 * Choose_act.setValue, and clicking it stores levelStart, calls the GoogleAdmob press handlers and
 * shows the loading object. Only on Act_1, effAvt runs every 3 s to highlight the effArray entry
 * for setValue.
 */
using UnityEngine;

public class Choose_act : MonoBehaviour {

	public int value;
	public static int setValue;
	public GameObject eff;
	public static int levelStart;
	
	public GameObject[] effArray;
	public GameObject loading;
	public GameObject loadSlider;
	public GameObject _gm;
	// Use this for initialization
	void Start () {
		if(name == "Act_1")
		{
		InvokeRepeating("effAvt" , 0,3);
		loadSlider.transform.localScale = new Vector3(0, 1.3f, 0);
		Debug.Log(PlayerPrefs.GetInt("level") + "aaaaaa");
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void atv()
	{
		// Acts above the current setValue keep their collider off and show eff, which marks them
		// as locked.
		if( value <= setValue)
		{
			GetComponent<CircleCollider2D>().enabled = true;
			eff.SetActive ( false);
		}
		else
		{
			GetComponent<CircleCollider2D>().enabled = false;
			eff.SetActive ( true);
		}
		
	}
	
	
	
	void OnMouseDown()
	{
		if( btn_MusicAndSound_ingame.is_sound == 1)
		{
		AudioSource aus = GetComponent<AudioSource>();	
		aus.Play();
		}
		// levelStart adds the difficulty offset in levelAct that Choose_level sets: 0 for
		// normal_act, 4 for Nightmare_act, 8 for hell_act.
		levelStart = value + Choose_level.levelAct;
		Debug.Log(levelStart + "levelStart");
		_gm.GetComponent<GoogleAdmob>().OnMouseDown();
		_gm.GetComponent<GoogleAdmob>().OnMouseUp();
		loading.SetActive(true);
		
	}
	
	public void effAvt()
	{
		for(int i = 0; i < effArray.Length; i++)
		{
			effArray[i].SetActive(false);
		}
		
		// setValue is 1-based, so setValue 3 lights effArray[2]; it must lie between 1 and
		// effArray.Length.
		effArray[setValue - 1].SetActive(true);
	}
	
	void LoadGame()
	{
		Application.LoadLevel("SceneLoad");
	}
}
