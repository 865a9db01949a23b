using UnityEngine;
using System.Collections;

public class Bg_eff_control : MonoBehaviour {
	
	public GameObject character;
	public Transform btn;
	
	/// <summary>
	/// Opens: the character jumps to x = 11 over 1.8 s while the door animator is paused, and
	/// close_door turns it back on after 2 s to play the closing animation.
	/// </summary>
	public void o_ani()
	{
		
		character.GetComponent<Animator>().Play("Jump_Animation");
		iTween.MoveTo(character.transform.parent.gameObject, iTween.Hash("position", new Vector3(11,0.77f,0), 
		"time", 1.8f, 
		"easetype", iTween.EaseType.linear));
		GetComponent<Animator>().enabled = false;
		StartCoroutine( close_door() );
		GetComponent<BoxCollider2D>().enabled = true;
	}
	
	/// <summary>
	/// Closes: the character is placed at x = -15 and walks to x = -4.9. This object fades out, the
	/// buttons fade in after 2 s and become clickable after 3 s in enable_buttons.
	/// </summary>
	public void c_ani()
	{
		character.transform.parent.position = new Vector3(-15,0.77f,0);
		iTween.MoveTo(character.transform.parent.gameObject, iTween.Hash("position", new Vector3(-4.9f,0.77f,0), 
		"delay",0.1f,
		"time", 1.6f, 
		"easetype", iTween.EaseType.linear));
		iTween.FadeTo( gameObject, iTween.Hash("alpha",0f,
		"time",5f,
		"delay",1f) );
		GetComponent<Animator>().enabled = false;
		character.GetComponent<Animator>().Play("Jump_Animation");
		StartCoroutine( enable_buttons() );
		
		foreach ( Transform cc in btn )
		{
			iTween.FadeTo( cc.gameObject,iTween.Hash("alpha",1f,"time",1f,"delay",2f) );
		}
	}
	
	 IEnumerator close_door(){
        yield return new WaitForSeconds(2);
        GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().Play("Close_a_door_Animation");
    }
	
	IEnumerator enable_buttons(){
        yield return new WaitForSeconds(3);
        
		foreach ( Transform cc in btn )
		{
			cc.gameObject.GetComponent<BoxCollider2D>().enabled = true;
			GetComponent<BoxCollider2D>().enabled = false;
			iTween.FadeTo( cc.gameObject, 1, 0);
		}
		
    }
}
