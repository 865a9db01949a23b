using UnityEngine;

public class Tutorial_countHit : MonoBehaviour {

	// sprite
	public Sprite[] num;
	// game object to change sprite
	public GameObject num_1;
	public GameObject num_2;
	// game object to play ani
	public GameObject[] numberAni;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Both values index the num sprite array, so they must be within its bounds.
	/// </summary>
	public void setCount(int num1 , int num2)
	{
		num_1.GetComponent<SpriteRenderer>().sprite = num[num1];
		num_2.GetComponent<SpriteRenderer>().sprite = num[num2];
	}
	public void numberAcvt(int value)
	{
		numberAni[value].SetActive(true);
	}
	public void stopAni()
	{
		this.GetComponent<Animator>().enabled = false;
	}
	public void playAni()
	{
		this.GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Hides the parent object, which also hides this object.
	/// </summary>
	public void setatv()
	{
		this.transform.parent.gameObject.SetActive(false);
	}
}
