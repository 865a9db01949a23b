using UnityEngine;

/// <summary>
/// Counts the seconds of play; pausing shows the whole seconds through Set_number_show.
/// </summary>
public class Time_game : MonoBehaviour {
	float seconds;
	bool running = true;

	void Update () {
		if(running)
		{
			seconds += Time.deltaTime;
		}
	}

	public void pause_count_time () {
		running = false;
		GetComponent<Set_number_show>().set_num((int)seconds);
	}

	public void continue_time () {
		running = true;
	}
}
