/*
 * Runs the player character: it spawns the four attack prefabs under objParrent with their sounds,
 * and takes hits tagged Enemy_Attack in OnTriggerEnter2D, where it subtracts the current defence
 * from the skill's damage and redraws the health bar. Defender, set_defen, phandon, Undefender and
 * Charracter set the defence value and the block and counter flags, which the next hit reads, so
 * they only matter if they are called before that hit lands. When health reaches zero it plays the
 * death animation, calls Game_Manager.GameOver, disables the buttons and destroys every spawned
 * attack. In the Tutorial scene, a block count and Invoke timers drive the static TutorialBtnGame
 * flags.
 */
using UnityEngine;

public class Character_Controller : MonoBehaviour {

	public GameObject objParrent;
	public GameObject at1;
	public GameObject at2;
	public GameObject at3;
	public GameObject at4;
	public GameObject _slider;
	public GameObject slider_mo;
	public GameObject slider_bg;
	public GameObject Icon;
	public AudioClip audio_at1;
	public AudioClip audio_at2;
	public AudioClip audio_at3;
	public AudioClip audio_at4;
	public AudioClip[] dinh_don;
	public AudioClip[] character_die;
	public AudioClip[] dam_kiem;
	public AudioClip[] doDon;
	public GameObject do_don_eff;
	public GameObject dinhDonEff;
	public GameObject eff_bg1;
	public GameObject eff_bg2;
	public GameObject Panel_gameOver;
	public GameObject GameManager;
	public Transform button;
	public GameObject bg_eff;
	public GameObject time_ingame;
	public GameObject memory;
	public GameObject panel_mo;
	public GameObject eff_attack1;
	public GameObject eff_attack2;
	public GameObject eff_attack3;
	public GameObject hoiMana;
	/// <summary>
	/// Static flag: Charracter sets it to false and Defender sets it to true.
	/// </summary>
	public static bool check;
	/// <summary>
	/// Start and every unblocked hit reset both counters to zero, and SetManaHoi heals according to
	/// countMana, so taking a hit cancels any pending heal.
	/// </summary>
	public static int countMana;
	public static int countManaBoss;
	public int score;
	private int countAt3 = 0;
	private int b = 0;
	private int count = 0;
	private AudioSource aus;
	private Vector3 pos;
	private Vector3 pos_parrent;
	/// <summary>
	/// Current health. Start copies its Inspector value into total_hit, which is the maximum that
	/// every heal clamps to.
	/// </summary>
	public float HitPoint;
	private float total_hit;
	/// <summary>
	/// Damage subtracted from each incoming hit: 0 after Undefender, Set_Defender after Defender or
	/// set_defen, and 100 after phandon.
	/// </summary>
	private float _Defender;
	private float hieu;
	/// <summary>
	/// True after set_defen, so the next hit plays the block animation and sound instead of the hit
	/// reaction.
	/// </summary>
	private bool trangthai;
	/// <summary>
	/// Set by phandon, so the next hit triggers a counterattack (Attack2_Animation).
	/// </summary>
	private bool phan_don;
	public AudioClip hoimauAudio;
	/// <summary>
	/// Start overwrites this with 3 plus the saved Defen value.
	/// </summary>
	public float Set_Defender = 3;
	public static int count_phandon;
	/// <summary>
	/// Tutorial only: bcs sets this 2 s after the first block, and the tutorial counter waits for
	/// it.
	/// </summary>
	private bool counterReady;
	private int countBlock = 0;
	public GameObject title51;
	public GameObject great;
	public GameObject btnThu;
	public GameObject eff2222;
	
	
	// Use this for initialization
	void Start () {
		total_hit = HitPoint;
		// Offset from the slider to the icon at full health. Scaling it by HitPoint/total_hit
		// keeps the icon at the end of the bar; at half health the icon sits halfway along this
		// offset.
		pos = Icon.transform.position - _slider.transform.position; 
		pos_parrent = transform.parent.position;
		score = 0;
		iTween.FadeTo(panel_mo, 0,0);
		Set_Defender = 3 + PlayerPrefs.GetFloat("Defen");
		count_phandon = 0;
		countMana = 0;
		countManaBoss = 0;
		// The tutorial starts at 60 health out of total_hit and tweens the bar to match.
		if(Application.loadedLevelName == "Tutorial" )
		{
			HitPoint = 60;
			iTween.ScaleTo(_slider, new Vector3((HitPoint/total_hit),1,1), 0.5f);
			Vector3 pos2 = pos*(HitPoint/total_hit);
		    iTween.MoveTo( Icon, _slider.transform.position + pos2 , 0.5f  );
		    iTween.FadeTo(slider_mo, (HitPoint/total_hit), 0);
		}
	}
	
	void OnTriggerEnter2D( Collider2D other )
	{
		 if( other.gameObject.tag == "Enemy_Attack" )
		  {
			Debug.Log(countMana + ": mana");
          	// Damage taken is the skill's dame minus _Defender, floored at 0: 12 damage against a
          	// defence of 3 removes 9, while the defence of 100 set by phandon removes nothing.
          	hieu = other.gameObject.GetComponent<Skill_Enemy_control>().dame - _Defender;
	      	
			 if( hieu <= 0 )
		  	{
				hieu = 0 ;
		  	}
			  
		  	HitPoint = HitPoint - hieu ;
			// On a hit the bar and icon move at once, while heals tween them.
			_slider.transform.localScale = new Vector3 ((HitPoint/total_hit),1,1);
			Vector3 pos2 = pos*(HitPoint/total_hit);
		    Icon.transform.position = _slider.transform.position + pos2 ;
		    iTween.FadeTo(slider_mo, (HitPoint/total_hit), 0);
							
					   // Death path: it hides the bar, starts game over, fades panel_mo in,
					   // disables and hides every button, and destroys all live attacks under
					   // objParrent.
					   if( HitPoint <= 0 )
						{
						 GetComponent<Animator>().Play("Die_Animation");
							// Random.Range with int arguments returns 0 or 1, so character_die
							// needs at least two clips.
							int t = Random.Range(0,2);
						 aus = GetComponent<AudioSource>();
						 aus.clip = character_die[t];
						 aus.Play();
						 slider_bg.SetActive(false);
						 _slider.SetActive(false);
						 Icon.SetActive(false);
						 
						 GameManager.GetComponent<Game_Manager>().GameOver();
						 memory.GetComponent<Game_m>().level(0);
						 eff_bg2.SetActive(true);
						 iTween.FadeTo(panel_mo, 1 , 0.5f);	
						
						  foreach ( Transform cc in button )
							 {
								cc.gameObject.GetComponent<BoxCollider2D>().enabled = false;
							    iTween.FadeTo(cc.gameObject, 0,0);
								
							 }
							 foreach( Transform obj in objParrent.transform )
							 {
								 Destroy(obj.gameObject);
							 }
						 }
			else{
			// Below half health, each hit spawns an eff_bg1 effect that fades out and is destroyed
			// after 1 s.
			if( HitPoint < total_hit/2 && HitPoint > 0)
					 {
						GameObject eff3 = Instantiate(eff_bg1, new Vector3(0,0,0), Quaternion.identity ) as GameObject;
					    iTween.FadeTo(eff3,0,1);
					    Destroy(eff3, 1f);
					 }
					// Unblocked hit: it plays the hit reaction and resets the mana counters, but
					// not while the counterattack animation is playing.
					if( trangthai == false)
					{
						 if(!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
					{
						 GetComponent<Animator>().Play("Hit_Animation");
						 countMana = 0;
						countManaBoss = 0;
					     GameObject hitEff = Instantiate( dinhDonEff, new Vector3( -4.3f,0,0 ), Quaternion.identity ) as GameObject;
				      Destroy( hitEff , 2);
				      hitEff.transform.localEulerAngles = new Vector3(-20,90,0);
					}
					   
					}
					  else if(trangthai == true)
					  {
						  GameObject obj = Instantiate( do_don_eff, new Vector3(-3.9f,0,0), Quaternion.identity  ) as GameObject;
						  obj.transform.localEulerAngles = new Vector3(0,0,-60);
						  GetComponent<Animator>().Play("do_don1_Animation");
						  aus = GetComponent<AudioSource>();
				         int k =  Random.Range(0, doDon.Length);
				        aus.clip =   doDon[k];    
				      	aus.Play();
						Destroy(obj,1f);
						if(Application.loadedLevelName == "Tutorial")
						{
						// On the first tutorial block, checkDenfen1 is set after 1 s, title51 is
						// shown and then faded out, and counterReady is set after 2 s.
						countBlock++;
						 if( countBlock == 1)
								{
									Invoke("xongDefen1",1);
									 iTween.FadeTo(title51, 1, 0.5f); 
           							iTween.FadeTo(title51, iTween.Hash( "alpha",0f, "time",0.5f, "delay", 2f)); 
									Invoke("bcs", 2);
								}
						}
					  }
					// Outside the tutorial a pending counter always fires. In the tutorial it
					// fires only when both checkDenfen1 and counterReady are set, and it then
					// marks the tutorial complete.
					if(phan_don == true)
					{
					   if( Application.loadedLevelName != "Tutorial" )
					{
							GetComponent<Animator>().Play("Attack2_Animation");
						    count_phandon ++ ;
					        phan_don = false;
					}
						 if( Application.loadedLevelName == "Tutorial" )
					     {
						    if(TutorialBtnGame.checkDenfen1 == true && counterReady == true)
					       {
						     GetComponent<Animator>().Play("Attack2_Animation");
						     count_phandon ++ ;
					         phan_don = false;
						     TutorialBtnGame.tutoCompleted = true;
						     iTween.FadeTo(great, 1, 0);
            iTween.FadeTo(great, iTween.Hash( "alpha",0f, "time",0.5f, "delay", 1.5f));
					       } 
					     }
					}
					}
					
		  // The hitting object is destroyed on every Enemy_Attack contact, whether the hit was
		  // blocked or was fatal.
		  Destroy( other.gameObject );
		 } 	
			
		
	}
	
	public void Charracter()
	{
		check = false;
		
		trangthai = false;
		
	}
	
	/// <summary>
	/// Raises the defence but leaves trangthai false, so a hit still plays the hit reaction with
	/// reduced damage. The idle animation plays only when Game_Button.state1 is false.
	/// </summary>
	public void Defender()
	{
		_Defender = Set_Defender;
		check = true;
		phan_don = false;
		if(Game_Button.state1 == false)
		{
		GetComponent<Animator>().Play("Character_Animation");
		}
		
	}
	
	public void Undefender()
	{
		_Defender = 0;
		phan_don = false;
		trangthai = false;
	}
	
	public void set_defen()
	{
		_Defender = Set_Defender ;
		trangthai = true;
	}
	
	/// <summary>
	/// A defence of 100 cancels any hit whose dame is 100 or less, and the next hit also triggers a
	/// counter.
	/// </summary>
	public void phandon()
	{
		phan_don = true;
		_Defender = 100;
		
	}
	
	public void At1()
	{
		// In the tutorial the first attack spawns at x = -2 instead of 0.
		if( Application.loadedLevelName == "Tutorial" )
		{	
			GameObject obj1 = Instantiate( at1, new Vector3(-2,-1.25f,0), Quaternion.identity ) as GameObject;	
		    obj1.transform.parent = objParrent.transform;
	    }
	   else 
		{
		   GameObject obj1 = Instantiate( at1, new Vector3(0,-1.25f,0), Quaternion.identity ) as GameObject;	
		    obj1.transform.parent = objParrent.transform;
		}
		aus = GetComponent<AudioSource>();
	    aus.clip = audio_at1;
	    aus.Play();
	    
	}
	
	public void At2()
	{
		GameObject obj2 = Instantiate( at2, new Vector3(0,0,0), Quaternion.identity ) as GameObject;	
		obj2.transform.parent = objParrent.transform;
		// The second attack is removed after 5 s, whatever happens to it.
		Destroy(obj2,5);
		aus = GetComponent<AudioSource>();
	    aus.clip = audio_at2;
	    aus.Play();
	}
	
	public void At3()
	{
		countAt3 ++;
		GameObject obj3 = Instantiate( at3, new Vector3(-5,0.3f,0), Quaternion.identity ) as GameObject;
		obj3.transform.parent = objParrent.transform;
		AudioSource aus = GetComponent<AudioSource>();
		// countAt3 alternates the sword sound: odd calls use dam_kiem[0] and even calls use
		// dam_kiem[1].
		if( countAt3%2 == 1)
		{
			   aus.clip = dam_kiem[0];
		}
		else
		{
		     aus.clip = dam_kiem[1];
		}
	    
	    aus.Play();
	    
	}
	
	public void At4()
	{
	    GameObject obj4 = Instantiate( at4, new Vector3(-3,0.3f,0), Quaternion.identity ) as GameObject;
		obj4.transform.parent = objParrent.transform;
		aus = GetComponent<AudioSource>();
	    aus.clip = audio_at4;
	    aus.Play();
	    
	}
	
	/// <summary>
	/// Freezes the animator and collider, fills in the game-over panel and slides it to the origin
	/// after 1 s, and pauses the in-game timer.
	/// </summary>
	public void Die_charac()
	{
		GetComponent<Animator>().enabled = false;
		GetComponent<BoxCollider2D>().enabled = false;
		Panel_gameOver.GetComponent<Panel_game_show>().p_gameover();
		iTween.MoveTo( Panel_gameOver, iTween.Hash("position", new Vector3(0,0,0), 
		"time", 0.5f, "delay",1f) );
		time_ingame.GetComponent<Time_game>().pause_count_time();
	}
	
	public void ins_eff_chem1()
	{
		eff_attack1.GetComponent<Animator>().enabled = true;
	}
	public void ins_eff_chem2()
	{
		eff_attack2.GetComponent<Animator>().enabled = true;
	}
	public void ins_eff_chem3()
	{
		eff_attack3.GetComponent<Animator>().enabled = true;
	}
	
	
	/// <summary>
	/// Hides the heal effect. The heal methods Invoke it 2 s after they show it.
	/// </summary>
	private void enableHoiMana(){
		hoiMana.SetActive(false);
	}
	
	
	 /// <summary>
	 /// Heals only when countMana is at least 4, by (countMana - 3) times the saved Defen value,
	 /// clamped to total_hit; countMana 6 with Defen 2 heals 6. The bar tweens over 0.5 s even when
	 /// nothing was healed.
	 /// </summary>
	 public void SetManaHoi()
	{
		if(countMana >= 4 )
		{
		  HitPoint += (countMana - 3)*PlayerPrefs.GetFloat("Defen");
			if(HitPoint > total_hit)
			{
				HitPoint = total_hit;
			}
		   hoiMana.SetActive(true);
		   AudioSource healAudio = hoiMana.GetComponent<AudioSource>();
			healAudio.clip = hoimauAudio;
			healAudio.Play();
		   Invoke("enableHoiMana" ,2);
		}
				iTween.ScaleTo(_slider, new Vector3((HitPoint/total_hit),1,1), 0.5f);
			Vector3 pos2 = pos*(HitPoint/total_hit);
		    iTween.MoveTo( Icon, _slider.transform.position + pos2 , 0.5f  );
		    iTween.FadeTo(slider_mo, (HitPoint/total_hit), 0);
	} 
	
	  
	/// <summary>
	/// Heals by one saved Defen value on every call, with no mana condition, clamped to total_hit.
	/// </summary>
	public void hoiManaBoss()
	{
		
		HitPoint += PlayerPrefs.GetFloat("Defen");
			if(HitPoint > total_hit)
			{
				HitPoint = total_hit;
			}
		 hoiMana.SetActive(true);
		Invoke("enableHoiMana" ,2);
		AudioSource healAudio = hoiMana.GetComponent<AudioSource>();
			healAudio.clip = hoimauAudio;
			healAudio.Play();
		   		iTween.ScaleTo(_slider, new Vector3((HitPoint/total_hit),1,1), 0.5f);
			Vector3 pos2 = pos*(HitPoint/total_hit);
		    iTween.MoveTo( Icon, _slider.transform.position + pos2 , 0.5f  );
		    iTween.FadeTo(slider_mo, (HitPoint/total_hit), 0);
	} 
	
	
	/// <summary>
	/// Tutorial heal by a given amount, with the bar and icon tweening over 2 s instead of 0.5 s.
	/// </summary>
	public void setMauTutorial(float value)
	{
		
		HitPoint += value;
			if(HitPoint > total_hit)
			{
				HitPoint = total_hit;
			}
		 hoiMana.SetActive(true);
		Invoke("enableHoiMana" ,2);
		AudioSource healAudio = hoiMana.GetComponent<AudioSource>();
			healAudio.clip = hoimauAudio;
			healAudio.Play();
		   		iTween.ScaleTo(_slider, new Vector3((HitPoint/total_hit),1,1), 2);
			Vector3 pos2 = pos*(HitPoint/total_hit);
		    iTween.MoveTo( Icon, _slider.transform.position + pos2 , 2  );
		    iTween.FadeTo(slider_mo, (HitPoint/total_hit), 0);
		
	}
	public void attt()
	{
		
		// Picks one of the first two dinh_don clips.
		int a = Random.Range(0,2);
		aus = GetComponent<AudioSource>();
		aus.clip = dinh_don[a];
		aus.Play();
	}
	
	public void chuyenAnimation()
	{
		// Plays the defender animation starting 90% of the way through.
		GetComponent<Animator>().Play( "Defender_Animation",-1, 0.9f );
	}
	
	private void xongDefen1()
	{
		TutorialBtnGame.checkDenfen1 = true;
	}
	private void bcs()
	{
		counterReady = true;
	}
	
	/// <summary>
	/// Disables btnThu's collider for 2 s, after which batBoxBtnThu turns it back on.
	/// </summary>
	public void tatBoxBtnThu()
	{
		btnThu.GetComponent<BoxCollider2D>().enabled = false;
		Invoke("batBoxBtnThu", 2);
	}
	private void batBoxBtnThu()
	{
		btnThu.GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Slows the animator to 0.7 and spawns a rotated eff2222; normalSpeedAnimation restores the
	/// speed to 1.
	/// </summary>
	public void slowSpeedAnimation()
	{
		GetComponent<Animator>().speed = 0.7f;
		GameObject obj = Instantiate( eff2222, new Vector3(0,0,0), Quaternion.identity  ) as GameObject;
						  obj.transform.localEulerAngles = new Vector3(0,0,-60);
	}
	
	public void normalSpeedAnimation()
	{
		GetComponent<Animator>().speed = 1;
	}
	
	
	/// <summary>
	/// Returns to the idle animation only when Game_Button.stateBtn5 is false.
	/// </summary>
	public void bandau()
	{
		if(Game_Button.stateBtn5 == false)
		{
   GetComponent<Animator>().Play("Character_Animation");
		}
	}
}
