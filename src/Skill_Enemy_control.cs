using UnityEngine;

/// <summary>
/// An enemy's attack: travels toward the hero and deals dame on contact.
/// </summary>
public class Skill_Enemy_control : MonoBehaviour {
	public float dame;
	public float speed;

	void Update () {
		transform.Translate(new Vector3(-speed, 0, 0));
	}
}
