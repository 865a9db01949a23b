using UnityEngine;

/// <summary>
/// Holds no logic of its own.
/// </summary>
public class BGM_1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
}
