using UnityEngine;
using System.IO;

/// <summary>
/// Best coin count per stage of a run, kept comma-separated in score_save.txt.
/// </summary>
public class memory_score : MonoBehaviour {
	public string[] score = new string[] {"0", "0", "0", "0"};

	void Start () {
		string _path = Application.persistentDataPath + "/score_save.txt";
		// On first run the file is written with zeros before it is read.
		if (!File.Exists(_path))
		{
			write_file();
		}
		score = File.ReadAllText(_path).Split(',');
	}

	public void write_file () {
		File.WriteAllText(Application.persistentDataPath + "/score_save.txt", string.Join(",", score));
	}
}
