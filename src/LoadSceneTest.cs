/*
 * Loads the next scene asynchronously and shows its progress. GameStart goes to Tutorial while
 * "tutorial" is 0, which includes unset, and to Game otherwise. Tutorial goes to Game.
 */
using UnityEngine;
using System.Collections;

public class LoadSceneTest : MonoBehaviour {
	public GameObject loadSlider;
    public GameObject icon;
	float value;
	AsyncOperation async;
	void Awake()
	{
		
	}
	void Start()
	{
        
        icon.transform.position= loadSlider.transform.position;
		loadSlider.transform.localScale= new Vector3(0, 1.3f, 1);
		StartCoroutine(loadScene());
	}
	void Update()
	{
		
	}
	IEnumerator loadScene()
	{
		if(Application.loadedLevelName =="GameStart")
		{
			if(PlayerPrefs.GetInt("tutorial") == 0)
			{
				async =Application.LoadLevelAsync("Tutorial");
			}
			else
			{
				async =Application.LoadLevelAsync("Game");
			}
			
		}
		if(Application.loadedLevelName=="Tutorial")
		{
			async =Application.LoadLevelAsync("Game");
		}
		
		while(!async.isDone)
		{
			// progress stops at 0.9 before activation, so it is scaled to 0–1: 0.45 gives 0.5,
			// which puts icon at x 0.
			float pro=async.progress/0.9f;
			iTween.ScaleTo(loadSlider, new Vector3(pro, 1.3f, 1), 2);
            iTween.MoveTo(icon, new Vector3(-5.2f + 10.4f*pro, 0, 0), 2);
			yield return null;
		}
	}
}
