/*
 * Left and right arrows page through SelectParrent's children, which are named "1" up to
 * childCount. Only the child named after the page counter d stays active, and the arrow at either
 * end is dimmed and disabled.
 */
using UnityEngine;

public class Btn_move_icon : MonoBehaviour {
	public Transform SelectParrent;
	public GameObject Btn_l;
	public GameObject Btn_r;
	/// <summary>
	/// Static, so both arrow instances share one page index, and each Start resets it to 1.
	/// </summary>
	static int d;
	// Use this for initialization
	void Start () {
		if(name=="Btn_Left")
		{
			GetComponent<BoxCollider2D>().enabled = false;
		}
		d = 1;
		// fa runs after 1 s and dims the left arrow if the page is still 1.
		Invoke("fa",1f);
	}
	
	void OnMouseDown(){
		if(name == "Btn_Right")
		{
			iTween.FadeTo(Btn_l,1,0);
			Btn_l.GetComponent<BoxCollider2D>().enabled = true;
			d++;
			// For example, with 3 children, two Right clicks take d from 1 to 3 and disable Right.
			if(d==SelectParrent.childCount)
			{
				iTween.FadeTo(gameObject,0.5f,0);
				GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		else if(name == "Btn_Left")
		{
			iTween.FadeTo(Btn_r,1,0);
			Btn_r.GetComponent<BoxCollider2D>().enabled = true;
			d--;
			if(d==1)
			{
				iTween.FadeTo(gameObject,0.5f,0);
				GetComponent<BoxCollider2D>().enabled = false;
			}
		}
		foreach(Transform child in SelectParrent)
		{
			if(child.name == d.ToString())
			{
				child.gameObject.SetActive(true);
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
	}
	public void fa()
	{
		if(d==1)
			iTween.FadeTo(Btn_l,0.5f,0);
	}
}
