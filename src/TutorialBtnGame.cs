using UnityEngine;

/// <summary>
/// The tutorial's add-on to Game_Button on the buttons "3" and "5". The statics tell the other
/// scripts how far the tutorial has come.
/// </summary>
public class TutorialBtnGame : MonoBehaviour {
	public static bool dame;
	public static bool checkDenfen1;
	public static bool tutoCompleted;
	public static bool checkIns;
	public static bool slow;
	public static int d5;
	public GameObject loading;
	bool loadStarted;

	void Start () {
		dame = false;
		checkDenfen1 = false;
		tutoCompleted = false;
		checkIns = false;
		slow = false;
		d5 = 0;
	}

	void Update () {
		// Once the counter is done the tutorial is recorded and the loading screen shows 2 s later.
		if(tutoCompleted && !loadStarted && name == "5")
		{
			loadStarted = true;
			PlayerPrefs.SetInt("tutorial", 1);
			Invoke("showLoading", 2);
		}
	}

	void OnMouseDown () {
		if(name == "3")
		{
			dame = true;
		}
		if(name == "5" && checkDenfen1)
		{
			d5++;
		}
	}

	void showLoading () {
		loading.SetActive(true);
	}
}
