using UnityEngine;

/// <summary>
/// Turns on the box collider one second after start.
/// </summary>
public class setDanh : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Invoke("enlbleBox", 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void enlbleBox()
    {
        this.GetComponent<BoxCollider2D>().enabled = true;
    }
}
