using UnityEngine;

public class Game_m : MonoBehaviour {
    public int count_kill_level;
    public int count_coin_level;
    public GameObject kill;
    public GameObject coin;
    public string file_read;
    public GameObject count_;
    public GameObject best_score;
    public GameObject game_mn;
    int count;
    int stt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Shows level results and saves the coin count as a best score when it reaches the stored one.
    /// </summary>
    public void level(int offset)
    {
       
        // Tong quái ( nhân vật mà mk US)
        int total = game_mn.GetComponent<Game_Manager>().total_enemy;
        kill.GetComponent<Set_number_show>().set_num(count_kill_level);
        coin.GetComponent<Set_number_show>().set_num(count_coin_level);
        // Game manager
        // số lần check đc bt thứ tự số lần quái xuât hện
        // nhớ phải gọi lần lượt active obj là game manager
        // count=1, 2. 3
        count = count_.GetComponent<Count_kill_enemys>().count;

        // boss lan số 1, lan số 2
        stt = count / total;
        
        // stt-offset must be a valid index into the score array, so the caller chooses offset.
        int i = int.Parse(GetComponent<memory_score>().score[stt-offset]);
        // Ties count as a new best score.
        if (count_coin_level >= i)
        {
            
            GetComponent<memory_score>().score[stt-offset] = count_coin_level.ToString();
            Debug.Log(GetComponent<memory_score>().score[stt-offset]+"ppppppp");
            GetComponent<memory_score>().write_file();
            best_score.SetActive(true);
        }
        else
        {
            best_score.SetActive(false);
        }

    }

	// save scrore: (total) = luu du lieu (file .txt)
}
