/*
 * Picks the sword sprite: swords[1] in the Tutorial scene, otherwise the index parsed from the
 * saved Sword_chose string.
 */
using UnityEngine;

public class Default_Sword : MonoBehaviour {

	public Sprite[] swords;
	public void Start()
	{
		if(Application.loadedLevelName == "Tutorial")
		{
			GetComponent<SpriteRenderer>().sprite = swords[1];
		}
		else{
		int value = int.Parse(PlayerPrefs.GetString("Sword_chose"));
		GetComponent<SpriteRenderer>().sprite = swords[value];
		}
	}
}
