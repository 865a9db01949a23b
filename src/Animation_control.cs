/*
 * Stops animation by disabling the Animator on this GameObject.
 */
using UnityEngine;

public class Animation_control : MonoBehaviour {

	public void stop_ani () {
		GetComponent<Animator>().enabled = false;
	}
}
