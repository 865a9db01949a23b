/*
 * On touching an Enemys-tagged collider, spawns a one-second effect and deactivates every direct
 * child.
 */
using UnityEngine;

public class eff_actack : MonoBehaviour {
	public GameObject eff;
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Enemys"){
		GameObject g = Instantiate(eff,transform.position,Quaternion.identity) as GameObject;
		Destroy(g,1);
		foreach(Transform a in transform){
				a.gameObject.SetActive(false);
			}
		}
	}
}
