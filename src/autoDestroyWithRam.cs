/*
 * Removes this object at start when system memory is below 1600 MB.
 */
using UnityEngine;

public class autoDestroyWithRam : MonoBehaviour {
	void Start () {
		if(SystemInfo.systemMemorySize < 1600)
			Destroy(gameObject);
	}
	
	void Update () {
	
	}
}
