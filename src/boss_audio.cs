using UnityEngine;

public class boss_audio : MonoBehaviour {
	public AudioClip[] auc_attack;
	public AudioClip[] auc_thuong;
	public AudioClip auc_die;
	private int countAttack,countHit;
	// Use this for initialization
	void Start () {
		audio_at();
	}
	/// <summary>
	/// countHit alternates the hit clips: odd hits use auc_thuong[0], even hits use auc_thuong[1].
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Attack"){
			if(btn_MusicAndSound_ingame.is_sound == 1){
				countHit++;
				AudioSource au = GetComponent<AudioSource> ();
				//nẻ
				if(countHit % 2 == 1){
					au.clip = auc_thuong[0];
					if(!au.isPlaying)
						au.Play();
				}
				//chích điện
				else{
					au.clip = auc_thuong[1];
					if(!au.isPlaying)
						au.Play();
				}
			}
		}
	}
	
	//sound attack
	public void audio_at()
	{
		countAttack++;
		AudioSource audio = GetComponent<AudioSource> ();
		// The first call uses auc_attack[0], then alternates; countAttack still advances while sound
		// is off.
		if( countAttack % 2 == 1)
			audio.clip = auc_attack[0];
		else
			audio.clip = auc_attack[1];
		if(btn_MusicAndSound_ingame.is_sound == 1)
			if(!audio.isPlaying)
				audio.Play();

	}
	//sound die
	public void audio_die(){
		AudioSource audio = GetComponent<AudioSource> ();
		audio.clip = auc_die;
		if(btn_MusicAndSound_ingame.is_sound == 1)
			if(!audio.isPlaying)
				audio.Play();
	}
	
}
