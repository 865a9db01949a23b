/*
 * Moves an attack object right by speed every frame and sets its damage once in Start. In the
 * Tutorial scene the bonus depends on the object's name and the TutorialBtnGame.dame flag; in
 * other scenes it comes from saved PlayerPrefs values. The object destroys itself after timeDes
 * when autoDes is set, or when it passes x = 11.
 */
using UnityEngine;

public class Attack_Controller : MonoBehaviour {

	public float dame;
	public bool destroy_this;
	public float speed;
	public bool autoDes;
	public float timeDes;
	public bool isAudio;
	
	void Awake()
	{
		if(isAudio)
		{
			AudioSource aus = GetComponent<AudioSource>();
			// The volume is 0 or 1 depending on the static sound flag, and the clip plays in both
			// cases.
			if(btn_MusicAndSound_ingame.is_sound == 0)
			{
				GetComponent<AudioSource>().volume = 0;
			}
			else
			{
				GetComponent<AudioSource>().volume = 1;
			}
			aus.Play();
		}
	}
	
	void Start () {
		if(Application.loadedLevelName == "Tutorial")
		{
			if(TutorialBtnGame.dame == true)
			{
				if(name == "1")
				{
					dame = dame + 10;
				}
				else if(name == "2")
				{
					dame = dame + 30;
				}
				else
				{
					dame = dame + 50;
					Debug.Log(dame + " dame");
				}
			}
			else
			{
				dame = 0;
			}
		}
		else if(name == "1")
		{
			dame = dame + PlayerPrefs.GetFloat("cir") + PlayerPrefs.GetInt("Dame");
		}
		else
		{
			dame = dame + PlayerPrefs.GetInt("Dame");
			Debug.Log(dame + " dame");
		}
		
		if(autoDes)
		{
			Destroy(gameObject, timeDes);
		}
	}
	
	void Update () {
		transform.Translate(new Vector3(speed, 0, 0));
		if(transform.position.x > 11)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter2D( Collider2D other )
	{
	}
}
