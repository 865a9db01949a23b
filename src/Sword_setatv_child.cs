using UnityEngine;

/// <summary>
/// Empty behaviour with no logic of its own.
/// </summary>
public class Sword_setatv_child : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
