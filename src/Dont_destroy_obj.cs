using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads.
/// </summary>
public class Dont_destroy_obj : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
