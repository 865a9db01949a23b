/*
 * Holds effect objects; resetArr clears every slot without destroying the objects.
 */
using UnityEngine;

public class effActControl : MonoBehaviour {
	public GameObject[] effArray;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void resetArr()
	{
		for(int i = 0; i < effArray.Length;i++)
		{
			effArray[i] = null;
		}
	}
}
