/*
 * Test buttons play Character animations by object name. "1" holds the defend pose and raises
 * Game_Button.state1 until release, and "3" starts Attack3 at 10% of its clip, as Game_Button
 * does.
 */
using UnityEngine;

public class button_test : MonoBehaviour {
	public GameObject Char;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if(this.name=="1")
		{
			Char.GetComponent<Animator>().Play("Defender_Animation");
			Game_Button.state1 = true;
			
		}
		if(this.name=="2")
		{
			Char.GetComponent<Animator>().Play("Attack2_Animation");
		}
		if(this.name=="4")
		{
			Char.GetComponent<Animator>().Play("Attack4_Animation");
		}
		if(this.name=="3")
		{
			Char.GetComponent<Animator>().Play("Attack3_Animation",-1, 0.1f);
		}
	}
	void OnMouseUp()
	{
		if(this.name=="1")
		{
			Char.GetComponent<Animator>().Play("Character_Animation");
			Game_Button.state1 = false;
		}
	}
}
