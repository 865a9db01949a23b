using UnityEngine;

public class ThienThachRoi : MonoBehaviour {
	public GameObject expo;
	public GameObject fire;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once the object falls below y=-2.2, the fire is swapped for the explosion. Removal
		// follows one second later so the explosion can show.
		if(this.transform.position.y<-2.2f)
		{
			fire.SetActive(false);
			expo.SetActive(true);
			Destroy(this.gameObject, 1);
		}
	}
}
