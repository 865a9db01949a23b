/*
 * Keeps the player's swords in a comma-separated file under persistentDataPath and mirrors it in
 * luu. Entry 0 is the equipped sword and later entries are the owned ones, each a 1-based index
 * into swords. Start writes a default file when none exists, then reads it, updates the sword
 * buttons and copies the equipped sword's stats to PlayerPrefs.
 */
using UnityEngine;
using System.IO;
 
public class Kho_do : MonoBehaviour {

	public int count;
	public GameObject[] swords;
    
    public string[] luu = new string[15];
	// Use this for initialization
	void Start () {

        string _path = Application.persistentDataPath +"/sword_save.txt";
        if (!File.Exists(_path))
        {
            write_file();
            read_file();
            setActive_Button();
            setup_sword();
            // creat a new wile and write to file
			//File là static method
			// Kiểm tra xem có tồn tại file ko nếu ko thì creat 1 txt mới rỗng và write và localdata
		}
		else{
            read_file();
			setActive_Button();
			setup_sword();
		}
	}


    private void write_file()
    {
        string _path = Application.persistentDataPath + "/sword_save.txt";

        StreamWriter sw = new StreamWriter(_path);
        // The default equips and owns sword 1.
        sw.Write("1,1,");
        sw.Close();
    }

    private void read_file()
    {
        string _path = Application.persistentDataPath + "/sword_save.txt";
       
       
        StreamReader Sr = new StreamReader(_path);
        string _word = Sr.ReadLine();
        // The trailing comma leaves an empty last field: "1,1," gives "1", "1" and "", and count
        // ends as 2.
        string[] words = _word.Split(',');
        for (int i=0;i<words.Length;i++)
        {
            luu[i] = words[i];
            count = i;
        }
        Sr.Close();
    }

    public void setActive_Button()
    {
        //disable all button mua
        for (int i = 0; i < swords.Length; i++)
        {
            swords[i].GetComponent<Btn_Buy_Properties>().BuyShow();
        }
        // Every swords entry is first reset with BuyShow. Then each non-empty entry from index 1
        // calls EquipShow, so "3" reaches swords[2], and luu[0]'s sword gets applyShow.
        for (int j=1;j<luu.Length;j++)
        {
            if (luu[j]!=string.Empty)
            {
                int _numOfGameObject = int.Parse(luu[j]);
                swords[_numOfGameObject - 1].GetComponent<Btn_Buy_Properties>().EquipShow();
            }
        }
        int _apply = int.Parse(luu[0]);
		swords[_apply-1].GetComponent<Btn_Buy_Properties>().applyShow();
    }

    public void re_write_apply(string value_of)
    {
        string _path = Application.persistentDataPath + "/sword_save.txt";
        StreamWriter sw = new StreamWriter(_path);
        luu[0] = value_of;
		// Only non-empty entries are written, each followed by a comma, so luu "2", "1", "2" saves
		// "2,1,2,".
		for (int i=0;i<luu.Length;i++)
		{
			if (luu[i]!=string.Empty)
			{
				sw.Write(luu[i]+",");
			}
		}
        sw.Close();
    }

    public void re_write_new_sword(string name_new)
    {
        string _path = Application.persistentDataPath + "/sword_save.txt";
        StreamWriter sw = new StreamWriter(_path);

        
        // The new sword fills the first empty entry: reading "1,1," and then adding "3" saves
        // "1,1,3,". With no empty entry, the name is dropped but the file is still rewritten.
        for (int i=0;i<luu.Length;i++)
        {
            if(luu[i]==string.Empty)
            {
                luu[i] = name_new;
                break;
            }
        }
		for (int i=0;i<luu.Length;i++)
		{
			if (luu[i]!=string.Empty)
			{
				sw.Write(luu[i]+",");
			}
		}
        sw.Close();

    }
    
    // cài đặt vu khi ban dau
	public void setup_sword()
	{
		
		// Copies the equipped sword's stats into PlayerPrefs. "Speed" later serves as
		// Game_Button's collider delay.
		int _apply = int.Parse(luu[0]);
		PlayerPrefs.SetString("Sword_chose", luu[0]);
		PlayerPrefs.SetInt("Dame", swords[_apply-1].GetComponent<Btn_Buy_Properties>().Dame);
		PlayerPrefs.SetFloat("Speed", swords[_apply-1].GetComponent<Btn_Buy_Properties>().speed);
		PlayerPrefs.SetFloat("Defen", swords[_apply-1].GetComponent<Btn_Buy_Properties>().defen);
		PlayerPrefs.SetFloat("cir", swords[_apply-1].GetComponent<Btn_Buy_Properties>().cir);
		Debug.Log("speed of sword :" + PlayerPrefs.GetFloat("Speed"));
	}

}
