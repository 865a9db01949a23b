using UnityEngine;


public class _Tutorial : MonoBehaviour {
	public Transform btn;
	public GameObject enemy,enemyTutorial;
	private GameObject e;
	public GameObject title1,title2;
	public GameObject btn3;

	public GameObject arrow,tap;
	public GameObject countDie; // UI Số enemy đã die 
	public GameObject title5; // title5 : "Kill 4 Enemies"
	public GameObject titleHoiMau;
	public GameObject character;
	private int numDie; // số enemy đã die 
	public GameObject btn5;

	private bool click;
	private int count,d;

	//-------------------------
	void Start(){
		click = true;
		count = 0; d = 0;

		foreach(Transform b in btn){
			iTween.FadeTo(b.gameObject, iTween.Hash("alpha",1.0f,"time",0.0f,"delay",0.1f));
		}
		iTween.FadeTo(title1, 0.0f,  0.0f);
		iTween.FadeTo(title2, 0.0f,  0.0f);
		iTween.FadeTo(title1, iTween.Hash("alpha",1.0f,"time",1.0f,"delay",0.1f));
		iTween.FadeTo(titleHoiMau, 0.0f,  0.0f);

		// Taps are ignored until title1 has finished fading in (0.1 s delay plus 1.0 s).
		Invoke("time_check",1.1f);
		InsEnemy();
	}
	void Update () {
		// GetKey is true every frame the button is held, so click is set back to true to stop one
		// press from advancing several steps.
		if (click == false && Input.GetKey(KeyCode.Mouse0))
		{
			count++;
			if(count == 1)
			{
				iTween.FadeTo(title1, 0.0f, 0.0f);
				iTween.FadeTo(title2, iTween.Hash("alpha",1.0f,"time",1.0f));
				click  = true;
				Invoke("time_check",1.0f);
			}
			if(count == 2)
			{
				iTween.FadeTo(title2, 0.0f, 0.0f);
				click  = true; 
				actv_btn3();
			}
		}
	}
	//
	public void InsEnemy()
	{
		e = Instantiate(enemy,new Vector3(12f,-1.8f,0.0f),Quaternion.identity) as GameObject;
		d++;
		enemyTutorial = e;
		e.name = enemy.name;

		iTween.MoveTo(e,new Vector3(0.0f,-1.8f,0.0f),2.0f);

		// d counts spawns, so this branch runs from the fifth enemy on.
		if(d > 4)
		{
			// FindChild(e.name) needs the prefab to have a child named like the prefab itself.
			e.transform.FindChild(e.name).gameObject.GetComponent<BoxCollider2D>().enabled = false; // Tắt BoxCollider2D enemy, không cho tap vào enemy tránh tiêu diệt enemy

			Invoke("enableBoxEnemy",2.0f); // Bật lại BoxCollider2D của enemy

			//enemy không di chuyển, giữ nguyên 1 chỗ
			enemy_act(5.0f);

			// Mục đích hiện title5 "Kill 4 Enemies"
			iTween.FadeTo(title5, iTween.Hash("alpha",1.0f,"time",0.5f,"delay",2.5f));
			// title5 is fully shown at 3.0 s and gone by 5.0 s, matching the 5 s hold passed to
			// enemy_act.
			iTween.FadeTo(title5, iTween.Hash("alpha",0.0f,"time",0.5f,"delay",4.5f));
			
			btn3.GetComponent<BoxCollider2D>().enabled = false;
			btn3.transform.FindChild("3").gameObject.GetComponent<SpriteRenderer>().enabled = true;
			arrow.SetActive(false);
			tap.SetActive(false);

			// set máu nhân vật tutorial = 40
			character.GetComponent<Character_Controller>().setMauTutorial(40f);

			// Huong dan hoi mau, ẩn menu hoi mau dang (alpha = 0)
			iTween.FadeTo(titleHoiMau, 0.0f, 1f);

			// cho phep click vào button hồi máu
			btn5.GetComponent<BoxCollider2D>().enabled = true;
		}
	}

	// enemy die
	public void countDieEnemy()
	{
		numDie++;
		countDie.GetComponent<Tutorial_countHit>().setCount(numDie,4);
		countDie.GetComponent<Tutorial_countHit>().playAni();
	}

	// enemy không di chuyển, tồn tại 1 chỗ
	public void enemy_act(float timeA)
	{
		e.transform.FindChild(e.name).gameObject.GetComponent<Enemy_Controller>().tutorial(timeA);
	}


	//-------------------
	private void actv_btn3()
	{
		btn3.GetComponent<BoxCollider2D>().enabled = true;
		btn3.transform.FindChild("3").gameObject.GetComponent<SpriteRenderer>().enabled = false;
		arrow.SetActive(true);
		tap.SetActive(true);
	}
	//-------------------
	private void time_check(){
		click = false;
	}

	/// <summary>
	/// Runs 2 s after spawn, when the MoveTo to x = 0 has finished.
	/// </summary>
	private void enableBoxEnemy(){
		e.transform.FindChild(e.name).gameObject.GetComponent<BoxCollider2D>().enabled = true;
		TutorialBtnGame.checkIns = true;
	}
}
