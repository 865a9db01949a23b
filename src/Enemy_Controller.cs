/*
 * Runs one enemy. HitPoint scales with the starting level, and outside the Tutorial scene the
 * enemy attacks on a repeating timer. Objects tagged Attack lower HitPoint on trigger and shrink
 * either the enemy's own Slider or, for type_enemy 1, the shared boss bar found by name. Below 1
 * HP it plays Die, stops attacking and adds its score to the Character. The public die, Ins_skill,
 * boss_die and tutorial methods are not called in this class, and they rely on scene objects found
 * by name and on static counters shared with Game_Manager, Character_Controller and
 * TutorialBtnGame.
 */
using UnityEngine;

public class Enemy_Controller : MonoBehaviour {
	public float HitPoint;
	public float Speed_Attack;
	public int defender;
	public GameObject Slider, _Slider; //The thanh mau;
	public GameObject Skill, Skill_parrent;// Tao ra skill
	public bool check_die;// check xem enemy da chet hay chua
	public int Coin;
	public float start_attack;
	public int score;
	Vector3 set_pos;
	public int type_enemy;
	/// <summary>
	/// Static, so all enemies share it, and every enemy's Start sets it back to true.
	/// </summary>
	public static bool actTu; 
	//boss
	Transform hitpoint_boss;
	/// <summary>
	/// These boss-bar references are filled in Start only when type_enemy is 1.
	/// </summary>
	GameObject mana_boss;
	GameObject eff_boss;
	Vector3 pos_eff_boss;
	Vector3 posIcon;
	public bool isBoss;
	public AudioClip attackAudio;
	GameObject objParrent;
	void Start () {
		actTu = true;
		// The scene needs an object named objParrent, because spawned skills are parented under it
		// and boss_die clears it.
		objParrent = GameObject.Find("objParrent").gameObject;
        // Each level above 1 adds one thirtieth of the base value; for example, base 300 at
        // levelStart 4 gives 300 + 3*10 = 390.
        HitPoint = HitPoint + (Choose_act.levelStart-1)*(HitPoint/30);
		if(Application.loadedLevelName != "Tutorial")
		{
			// Attack first fires after start_attack seconds and then every Speed_Attack seconds;
			// in the Tutorial scene, tutorial() drives attacks instead.
			InvokeRepeating("Attack",start_attack,Speed_Attack); // tan cong
		}
		
		// total_ must be taken after the level scaling, because the health-bar ratio divides the
		// current HitPoint by it.
		total_ = HitPoint;
		check_die = false;
		set_pos = Skill_parrent.transform.position;
		// boxC turns the collider on 0.2 s after spawn.
		Invoke("boxC",0.2f);
		//boss
		if(type_enemy==1)
		{
			hitpoint_boss = GameObject.Find("HitPoint_slider_boss").transform;
			foreach(Transform child in hitpoint_boss)
			{
				child.gameObject.SetActive(true);
				if(child.name == "mana")
				{
					// The shared boss bar is reset to full scale, and the icon to its start
					// position, each time a boss starts.
					child.localScale = new Vector3(1,1,1);
					mana_boss = child.gameObject;
				}
				if(child.name == "eff")
				{
					child.localPosition = new Vector3(9.78f,0,0);
					// posIcon reads mana_boss, so the "mana" child must come before "eff" in the
					// hierarchy, or mana_boss is still null here.
					posIcon = child.position - mana_boss.transform.position;
					eff_boss = child.gameObject;
					pos_eff_boss = child.position;
				}
			}
		}
	}
	void Attack()
	{
		if(!isBoss)
			GetComponent<Animator>().Play("Attack");
		else
		{
			// With integer arguments the upper bound 3 is excluded, so values are 0, 1 or 2 and
			// boss_them_Animation plays in about one case of three.
			int them = Random.Range(0,3);
			if(them<1)
				GetComponent<Animator>().Play("boss_them_Animation");
			else GetComponent<Animator>().Play("Attack");
		}
	}
	float total_;
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Attack")
		{
			HitPoint -= other.gameObject.GetComponent<Attack_Controller>().dame;
			// For example, 390 HP hit for 100 leaves 290, and the ratio is 290/390, about 0.74.
			float ratio = HitPoint/total_;
			if(type_enemy==0)
			{
				Slider.transform.localScale = new Vector3(ratio,1,1);
			}
			//boss
			if(type_enemy==1)
			{
				mana_boss.transform.localScale = new Vector3(ratio,1,1);
				// Icon moves by the same ratio, e.g. 0.5 places it halfway along posIcon.
				eff_boss.transform.position = mana_boss.transform.position + ratio*posIcon;
			}
			// Any remainder under 1, such as 0.5, counts as dead; here the enemy only plays Die,
			// stops attacking and scores, and die() does the removal and kill counting.
			if(HitPoint<1)
			{
				GetComponent<Animator>().Play("Die"); //play die
				if(type_enemy==0)
				{
					Slider.SetActive(false);
					_Slider.SetActive(false);
				}
				if(type_enemy==1)
				{
					foreach(Transform child in hitpoint_boss)
					{
						child.gameObject.SetActive(false);
					}
				}
				CancelInvoke("Attack");
				// Disabling the collider stops later hits from registering on the dead enemy.
				GetComponent<BoxCollider2D>().enabled = false;
				// The scene must hold an object named Parrent with a child named Character.
				GameObject Character = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
				Character.GetComponent<Character_Controller>().score += score;
			}
			// Projectiles marked destroy_this are hidden at once (collider, sprite and children)
			// and destroyed after 1 s.
			if(other.gameObject.GetComponent<Attack_Controller>().destroy_this)
			{
				other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
				foreach(Transform child in other.transform)
				{
					child.gameObject.SetActive(false);
				}
				Destroy(other.gameObject,1);
			}
			// Every hit on a boss raises the shared countManaBoss; on the 11th hit it passes 10,
			// hoiManaBoss is called and the count restarts at 0.
			if(isBoss)
			{
				Character_Controller.countManaBoss ++;
				if(Character_Controller.countManaBoss>10)
				{
					GameObject Character = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
					Character.GetComponent<Character_Controller>().hoiManaBoss();
					Character_Controller.countManaBoss = 0;
				}
			}
		}
	}
	public void die() // chet xoa nhay maug
	{
		// In the Tutorial scene a death goes to _Tutorial unless checkIns is set; in other scenes
		// it updates the global die count, mana, the kill counter and Game_m's per-level kill and
		// coin totals.
		if(Application.loadedLevelName =="Tutorial")
		{
			if(!TutorialBtnGame.checkIns)
			{
				GameObject tutorialGm = GameObject.Find("TutorialGm");
				tutorialGm.GetComponent<_Tutorial>().InsEnemy();
				tutorialGm.GetComponent<_Tutorial>().countDieEnemy();
			}
		}
		else{
			Game_Manager.count_die += 1;
			Character_Controller.countMana ++;
			GameObject Character = GameObject.Find("Parrent").transform.FindChild("Character").gameObject;
			Character.GetComponent<Character_Controller>().SetManaHoi();
			GameObject Coun_kill = GameObject.Find("Count_Kill").gameObject;
			Coun_kill.GetComponent<Count_kill_enemys>().Count();
			GameObject mem_controller = GameObject.Find("Memory_game").gameObject;
			mem_controller.GetComponent<Game_m>().count_kill_level ++;
			mem_controller.GetComponent<Game_m>().count_coin_level += Coin;
		}
		
		AudioSource aus = GetComponent<AudioSource>();
		// is_sound 0 mutes the death sound, and any other value plays it at full volume.
		if(btn_MusicAndSound_ingame.is_sound==0)
		{
			GetComponent<AudioSource>().volume=0;
		}
		else
		{
			GetComponent<AudioSource>().volume=1;
		}
		aus.Play();
		GetComponent<Animator>().enabled = false;
		// The parent is faded and destroyed, so this component must sit on a child of the enemy's
		// root object.
		iTween.FadeTo(this.transform.parent.gameObject,0,1);
		check_die = true;
		Destroy(this.transform.parent.gameObject,2);
	}
	public void Ins_skill()
	{
		// Skills spawn at Skill_parrent's current position, go under objParrent and take the
		// prefab's name, and their volume follows is_sound.
		GameObject _obj = Instantiate(Skill,Skill_parrent.transform.position,Quaternion.identity ) as GameObject;
		_obj.transform.parent = objParrent.transform;
		_obj.name = Skill.name;
		//dan
		if(btn_MusicAndSound_ingame.is_sound==0)
		{
			_obj.GetComponent<AudioSource>().volume=0;
		}
		else
		{
			_obj.GetComponent<AudioSource>().volume=1;
		}
	}
	 // boos chet
	 public void boss_die()
	 {
		 Game_Manager.level_count +=1;
		 // PlayerPrefs "level" keeps the highest level_count reached and is never lowered here.
		 if(Game_Manager.level_count>PlayerPrefs.GetInt("level"))
		 {
			 PlayerPrefs.SetInt("level",Game_Manager.level_count);
		 }
		 //an nut
		 Transform Button_game = GameObject.Find("Button_game").transform;
		 // Every child of Button_game must have a BoxCollider2D, because each one is faded and its
		 // collider disabled.
		 iTween.FadeTo(Button_game.gameObject,0,0);
		 foreach(Transform child in Button_game)
		 {
			 child.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			 iTween.FadeTo(child.gameObject,0,0);
		 }
		 //panel ketqua
		 GameObject Panel_ketqua = GameObject.Find("Panel").transform.FindChild("Panel_GameOver").gameObject;
		 // The result panel slides to the origin after a 2 s delay, while panel_mo fades in after
		 // 1 s.
		 Panel_ketqua.GetComponent<Panel_game_show>().p_complete();
		 iTween.MoveTo(Panel_ketqua,iTween.Hash("position",new Vector3(0,0,0),"time",0.5f,"delay",2f));
		 GameObject time_game = Panel_ketqua.transform.FindChild("Time_game").gameObject;
		 time_game.GetComponent<Time_game>().pause_count_time();
		 GameObject mem_controller = GameObject.Find("Memory_game").gameObject;
		 mem_controller.GetComponent<Game_m>().level(1);
		 GameObject panel_mo = GameObject.Find("Panel").transform.FindChild("panel_mo").gameObject;
		 iTween.FadeTo(panel_mo,iTween.Hash("alpha",1,"time",0.5f,"delay",1));
		 // This removes everything under objParrent, including the skills Ins_skill parented
		 // there.
		 foreach(Transform child in objParrent.transform)
			{
				 Destroy(child.gameObject);
			}
	 }
	//game pause
	public void game_pause_enemys()
	{
		CancelInvoke("Attack");
		GetComponent<Animator>().Play("Dung");
	}
	public void game_resume_enemys() 
	{
		// Resuming waits the full start_attack again before the first attack, rather than
		// continuing the old timing.
		InvokeRepeating("Attack",start_attack,Speed_Attack); // tan cong
	} 
	 void slider_hitpoint_boss()
	 {
		 
	 }
	 void boxC()
	 {
		 GetComponent<BoxCollider2D>().enabled = true;
	 }
	 /*tutorial*/
	 public void GrandTutorial()
	 {
		 // Before checkDenfen1 is set, this shows the hold hint on button 5 and hides its normal
		 // icon, and ff reverses that after 1 s.
		 if(Application.loadedLevelName=="Tutorial")
		 {
		 if(!TutorialBtnGame.checkDenfen1)
		 {
			 Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
			arrow_par.gameObject.SetActive(true);
			Transform hold = GameObject.Find("Button_game").transform.FindChild("5").FindChild("hold");
			hold.gameObject.SetActive(true);
			Transform _5 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
			_5.gameObject.SetActive(false);
			Invoke("ff",1);
		 	}	
		}
	 }
	 public void tutorial(float timeA) // an khi check demfeen2
	 {
		 // attackTutorial first runs after timeA seconds and then every 5 s while actTu is true.
		 InvokeRepeating("attackTutorial",timeA,5);
	 }
	 void attackTutorial()
	 {
		 if(actTu)
		 GetComponent<Animator>().Play("Attack");
	 }
	 public void batBox()
	 {
		 if(Application.loadedLevelName=="Tutorial")
		 {
		 	// After checkDenfen1 is set, button 5 shows the tap hint instead of its normal icon.
		 	if(TutorialBtnGame.checkDenfen1)
			 {
				Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
				arrow_par.gameObject.SetActive(true);
				Transform tap = GameObject.Find("Button_game").transform.FindChild("5").FindChild("tap");
				tap.gameObject.SetActive(true);
				Transform _5 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
				_5.gameObject.SetActive(false);
			}
		 }
	 }
	 public void GrandSlowAnimation()
	 {
		 if(Application.loadedLevelName=="Tutorial")
		 {
		 	if(TutorialBtnGame.checkDenfen1)
			 {
				 // The enemy plays at a tenth of normal speed and the slow flag is raised;
				 // GrandNormanAnimation sets speed back to 1, hides the tap hint and clears the
				 // flag.
				 GetComponent<Animator>().speed = 0.1f;
				 TutorialBtnGame.slow = true;
			 }
		 }
	 }
	 public void GrandNormanAnimation()
	 {
		 if(Application.loadedLevelName=="Tutorial")
		 {
			if(TutorialBtnGame.checkDenfen1)
			 {
				GetComponent<Animator>().speed = 1f;
				Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
				arrow_par.gameObject.SetActive(false);
				Transform tap = GameObject.Find("Button_game").transform.FindChild("5").FindChild("tap");
				tap.gameObject.SetActive(false);
				Transform _5 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
				_5.gameObject.SetActive(true);
				TutorialBtnGame.slow = false;
			 }
		 }
	 }
	 public void checkCompleted()
	 {
		 // f does the check 0.2 s later.
		 Invoke("f",0.2f);
	 }
	 void f()
	 {
		 if(Application.loadedLevelName=="Tutorial")
		 {
		 if(TutorialBtnGame.checkDenfen1)
		 {
			 // Title child "7" flashes only while tutoCompleted is false and d5 is at least 1; it
			 // appears at once and fades out over 0.5 s after a 2 s delay.
			 if(!TutorialBtnGame.tutoCompleted)
			 if(TutorialBtnGame.d5 >=1)
			 {
				 Transform Completed_tuto = GameObject.Find("Title").transform.FindChild("7");
				 iTween.FadeTo(Completed_tuto.gameObject,1,0);
				 iTween.FadeTo(Completed_tuto.gameObject,iTween.Hash("alpha",0,"time",0.5f,"delay",2));
			 }
		 }
		 }
	 }
	 void ff()
	 {
		// ff hides the arrow and hold hints and shows button 5's normal icon again.
		Transform arrow_par = GameObject.Find("Button_game").transform.FindChild("5").FindChild("arrow_par");
		arrow_par.gameObject.SetActive(false);
		Transform hold = GameObject.Find("Button_game").transform.FindChild("5").FindChild("hold");
		hold.gameObject.SetActive(false);
		Transform _5 = GameObject.Find("Button_game").transform.FindChild("5").FindChild("5");
		_5.gameObject.SetActive(true);
	 }
}
