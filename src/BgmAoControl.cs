using UnityEngine;

/// <summary>
/// Holds the background music clips and has no behaviour of its own.
/// </summary>
public class BgmAoControl : MonoBehaviour {
	public AudioClip[] bgMusic;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
