/*
 * Runs a stage. Enemies fill three slots, dead ones turn into coins added to the saved "Coin"
 * balance, and after total_enemy deaths a boss appears and the stage index stt_boss moves on
 * through a cycle of four. Start sets up the stage, then two repeating invokes drive it once a
 * second: Auto_Ins spawns into the first empty slot, and set_position clears dead enemies and
 * shifts the rest forward. stateOfGm gates spawning, clearing and boss creation: game_pause and
 * GameOver clear it and game_resume sets it again. Start is public, and count_start tells its
 * first call from later ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Game_Manager : MonoBehaviour {
	public GameObject[] enemy;
	public GameObject[] boss;
	public GameObject[] BG;
	
	int control_;
	int check;
	public int total_enemy;
    public GameObject Ins_Coin;
    public GameObject Coin_Pos;
    public GameObject character;
    public GameObject bg_none;
    GameObject coin_;
    public GameObject cc;
    int coin_value;
    public int count;
    int stt_boss;
    public static int count_die;
    int prev_bg;
    bool boss_spawned;
    GameObject boss_ins;
	public GameObject bg_eff;
	// Value
	public Vector3 pos_boss;
	// Position enemys
	public Transform btn;
	Vector3[] slot_pos = new Vector3[3];
	public GameObject[] ins= new GameObject[3];
    public static int level_count ;
	int level_num;

	int count_start;
	bool stateOfGm;
		public static bool levelChuyen;
    public Transform rankParrent;
	// Use this for initialization
	public void Start () 
	{
		count =0;
		count_die=0;
		level_num = 0;
		stateOfGm = true;
		foreach(Transform child in rankParrent)
        {
            child.gameObject.SetActive(false);
        }
		slot_pos[0] = new Vector3(0,-1.8f,0);
		slot_pos[1] = new Vector3(2.5f,-1.8f,0);
		slot_pos[2] = new Vector3(5,-1.8f,0);
		// prev_bg is the background to hide. It wraps to 3 when stt_boss is 0, the previous entry in
		// the four-stage cycle.
		prev_bg = stt_boss-1;
		if (prev_bg < 0)
		{
			prev_bg = 3;
		}
		// show_bg yields first, so it reads stt_boss after the first-call branch below has set it.
		// prev_bg, however, was taken from the value before.
		StartCoroutine(show_bg());
		count_start ++;
		
		if(count_start == 1)
		{
			// levelStart maps to a stage by its remainder: 1 gives 0, 2 gives 1, 4 gives 3 and 5
			// gives 0 again.
			if(Choose_act.levelStart %4 == 0)
			{
				stt_boss = 3;
			}
			else
			{
					stt_boss = Choose_act.levelStart %4 -1;
			}
			level_count = Choose_act.levelStart;	
			// bg_none fades out while the buttons fade in over 3 seconds after a 0.2-second delay.
			// Their colliders open at 3 seconds and spawning starts at 4.
			iTween.FadeTo(bg_none, 0,3);
			iTween.FadeTo(btn.gameObject, 0, 0);
			iTween.FadeTo(btn.gameObject, iTween.Hash("alpha", 1, "time", 3, "delay", 0.2f));
			Invoke("enable_box", 3);
			InvokeRepeating("Auto_Ins", 4, 1);
			InvokeRepeating("set_position", 0, 1);
			
		}
		else if(count_start >1)
		{
			// Later calls move levelStart on and wait 8 seconds before spawning, while the door
			// animation plays.
			Choose_act.levelStart ++;
			bg_none.SetActive(false);
			bg_eff.SetActive(true);
			iTween.FadeTo(bg_eff, 1,0);
			InvokeRepeating("Auto_Ins", 8, 1);
			InvokeRepeating("set_position", 0, 1);
			bg_eff.GetComponent<Animator>().enabled = true;
			bg_eff.GetComponent<Animator>().Play("Open_a_door_Animation");
		}
		
		Debug.Log("levelStart"+Choose_act.levelStart);
	} 
    void Auto_Ins()
    {
		if(stateOfGm)
		{
        int rd = Random.Range(0,5);
        // Three of the five values pass, so each tick spawns with a 60% chance. rd1 picks among
        // five prefabs, so enemy needs at least five entries.
        if(rd<3)
		{
            for (int i=0;i<3;i++)
            {
                if(ins[i]==null)
                {
                    int rd1 = Random.Range(0, 5);
                    // The new enemy starts at x = 12 and slides to slot i in one second.
                    GameObject _ins = Instantiate(enemy[rd1], new Vector3(12, -1.8f, 0), Quaternion.identity) as GameObject;
                    count++;
                    if(rd1==2)
                    {
                        _ins.transform.localEulerAngles = new Vector3(0, 180,0);
                    }
                    for (int j=0;j<3;j++)
                    {
                        if(ins[j]==null)
                        {
                            iTween.MoveTo(_ins, slot_pos[i],1);
                            break;
                        }
                    }
                    _ins.name = enemy[rd1].name;
                    ins[i] = _ins;
                    break;
                }
            }
            // count is reset only in Start, so once total_enemy enemies have spawned, no more come
            // this stage.
            if(count>= total_enemy)
                {
                CancelInvoke("Auto_Ins");
                }
        }
		}
    }
    void set_position()
    {
		if(stateOfGm)
		{
        // Only slots 0 and 1 shift, and a dead enemy is replaced by its neighbour. With [dead A,
        // B, empty], A drops a coin and is destroyed, and B moves to slot 0, giving [B, empty,
        // empty].
        for(int i=0;i<2;i++)
        {
            if(ins[i]!=null)
            {
                if(ins[i].transform.FindChild(ins[i].name).gameObject.GetComponent<Enemy_Controller>().check_die)
                {
                    coin_ = Instantiate(Ins_Coin, ins[i].transform.position, Quaternion.identity) as GameObject;
                    coin_value = ins[i].transform.FindChild(ins[i].name).gameObject.GetComponent<Enemy_Controller>().Coin;
                    Destroy(ins[i]);
                    ins[i] = null;
                    ins[i] = ins[i + 1];
                    ins[i+1] = null;
                    if (ins[i] != null)
                    {
                        iTween.MoveTo(ins[i], slot_pos[i], 1);
                    }
                    StartCoroutine(coin_fly());
                    Debug.Log("die:"+count_die);
                }
            }
            else
            {
                if(ins[i]==null)
                {
                    ins[i] = ins[i + 1];
                    ins[i + 1] = null;
                    if (ins[i] != null)
                    {
                        iTween.MoveTo(ins[i], slot_pos[i], 1);
                    }
                }
            }
           
        }
        // count_die is static and is reset in Start and in boss_controller. Reaching total_enemy
        // spawns the boss and stops this clean-up.
        if(count_die>=total_enemy)
        {
            boss_controller();
            CancelInvoke("set_position");           
        }
        // Pos boss
        if(ins[2]!=null)
        {
            // Slot 2 has no neighbour behind it, so it is cleared without a shift.
            if(ins[2].transform.FindChild(ins[2].name).gameObject.GetComponent<Enemy_Controller>().check_die)
            {
                coin_ = Instantiate(Ins_Coin, ins[2].transform.position, Quaternion.identity) as GameObject;
                coin_value = ins[2].transform.FindChild(ins[2].name).gameObject.GetComponent<Enemy_Controller>().Coin;
                Destroy(ins[2]);
                ins[2] = null;
                StartCoroutine(coin_fly());
            }
        }
		}
    }
    public void boss_controller()
    {
		if(stateOfGm)
		{
        // The boss enters at x = 15 and slides to x = 7. stt_boss then moves 0, 1, 2, 3 and back
        // to 0, so the next Start shows the next background.
        cc = Instantiate(boss[stt_boss], new Vector3(15,0,0), Quaternion.identity) as GameObject;
        level_num ++;
        count_die=0;
        iTween.MoveTo(cc, new Vector3(7,0,0), 0.5f);
        cc.name = boss[stt_boss].name;
        boss_spawned = true;
        if(stt_boss>=3)
        {
            stt_boss = 0;
        }
        else
        {
            stt_boss++;
        }
		}
    }
    /// <summary>
    /// Clearing stateOfGm makes the still-repeating invokes do nothing.
    /// </summary>
    public void GameOver()
    {
			for(int i=0;i<ins.Length;i++)
			{
				if(ins[i]!=null)
				{
					Destroy(ins[i]);
					ins[i] = null;
				}
			}
			Destroy(cc);
		stateOfGm = false;
        Debug.Log("thua cmmr");
        
    }
    IEnumerator coin_fly()
    {
        // The coin flies to the panel after 0.5s. The balance is saved 0.5s after that, in save_coin.
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(save_coin());
        //coin up panel coin
        iTween.MoveTo(coin_, Coin_Pos.transform.position,1);
        iTween.ScaleTo(coin_, new Vector3(0.5f,0.5f,0.5f),1);
        Destroy(coin_, 1);
    }
    IEnumerator save_coin()
    {
        // coin_value is read before the delay, so the next kill, a second after this one, cannot
        // change it.
        int value = coin_value;
        yield return new WaitForSeconds(0.5f);
        // GetInt returns 0 when "Coin" was never saved, so the first coin starts the balance.
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin")+value);
        Coin_Pos.transform.parent.gameObject.GetComponent<Coin_controller>().Start(); 
    }
    IEnumerator show_bg()
    {
        yield return new WaitForSeconds(0);
         // Only the previous background is hidden. Stage 3 is the only one that sets the static
         // levelChuyen.
         BG[prev_bg].SetActive(false);
		BG[stt_boss].SetActive(true);
		if(stt_boss == 3)
		{
			levelChuyen = true;
		}
		else
		{
			levelChuyen = false;
		}
        iTween.ScaleTo(BG[stt_boss] ,new Vector3(1,1,1),0);
        // set music bg data
        PlayerPrefs.SetInt("bgNum", stt_boss);
		GameObject bgm = GameObject.Find("BGM").gameObject;
        // bgMusic is indexed by stage like BG, so both need four entries.
        bgm.GetComponent<AudioSource>().clip = bgm.GetComponent<BgmAoControl>().bgMusic[stt_boss];
        if (!bgm.GetComponent<AudioSource>().isPlaying)
        {
            bgm.GetComponent<AudioSource>().Play();
        }
    }
	// pause game
	public void game_pause()
	{
		// Pause forwards to the boss and every filled slot before clearing stateOfGm. Resume sets
		// the flag first.
		if(cc!=null)
		{
			cc.transform.FindChild(cc.name).GetComponent<Enemy_Controller>().game_pause_enemys();
		}
		for(int i=0;i<3;i++)
		{
			if(ins[i]!=null)
			{
				ins[i].transform.FindChild(ins[i].name).GetComponent<Enemy_Controller>().game_pause_enemys();
			}
		}
		stateOfGm = false;
	}
	// resume game
	public void game_resume()
	{
		stateOfGm = true;
		if(cc!=null)
		{
			cc.transform.FindChild(cc.name).GetComponent<Enemy_Controller>().game_resume_enemys();
		}
		for(int i=0;i<3;i++)
		{
			if(ins[i]!=null)
			{
				ins[i].transform.FindChild(ins[i].name).GetComponent<Enemy_Controller>().game_resume_enemys();
			}
		}
	}
	// enable box collider btn 
	void enable_box()
	{
		// Runs 3 seconds after the first Start, when the fade-in of btn ends. Only its direct
		// children are enabled.
		foreach(Transform child in btn)
		{
			child.gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
	}
}
