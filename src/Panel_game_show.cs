using UnityEngine;

/// <summary>
/// Switches the results panel between its game-over and its level-complete state.
/// </summary>
public class Panel_game_show : MonoBehaviour {
	public GameObject title_gameover;
	public GameObject title_complete;
	public GameObject btn_rePlay;
	public GameObject btn_next;

	public void p_gameover () {
		show(true);
	}

	public void p_complete () {
		show(false);
	}

	void show (bool gameover) {
		title_gameover.SetActive(gameover);
		btn_rePlay.SetActive(gameover);
		title_complete.SetActive(!gameover);
		btn_next.SetActive(!gameover);
	}
}
