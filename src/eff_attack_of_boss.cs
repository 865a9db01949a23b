/*
 * Spawns a one-second effect at this object's position when it hits a Character-tagged collider.
 */
using UnityEngine;

public class eff_attack_of_boss : MonoBehaviour {
	public GameObject eff;
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Character"){
		GameObject g = Instantiate(eff,transform.position,Quaternion.identity) as GameObject;
		Destroy(g,1);
		}
	}
}
