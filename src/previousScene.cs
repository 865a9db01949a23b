using UnityEngine;

/// <summary>
/// On the holder of a confirm panel: the back key opens the panel, and pauses the game where there
/// is a game manager. Btn_QuitGame closes it.
/// </summary>
public class previousScene : MonoBehaviour {
	public GameObject panel;
	public GameObject gm;
	bool open;

	void Start () {
		iTween.ScaleTo(panel, new Vector3(0,0,0), 0);
		iTween.FadeTo(panel, 0, 0);
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && !open)
		{
			open = true;
			iTween.ScaleTo(panel, new Vector3(0.7f,0.7f,0.7f), 0);
			iTween.FadeTo(panel, 1, 0.5f);
			if(gm != null)
			{
				gm.GetComponent<Game_Manager>().game_pause();
			}
		}
	}

	public void dontQuit () {
		iTween.FadeTo(panel, 0, 0.5f);
		iTween.ScaleTo(panel, iTween.Hash("scale", new Vector3(0,0,0), "time", 0, "delay", 0.5f));
	}

	public void quit () {
		PlayerPrefs.Save();
	}

	public void tat_panel () {
		open = false;
	}
}
