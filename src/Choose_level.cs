/*
 * Difficulty tab on the level map, told apart by name: normal_act, Nightmare_act or hell_act.
 * Start sets the saved level to 1 if it is unset, works out this tab's act index from it and locks
 * tabs whose index is zero or less. Clicking copies that index into Choose_act.setValue, refreshes
 * every act button, shows the matching icon and sets the static levelAct offset. ccc then clicks
 * the tab whose range holds the saved level.
 */
using UnityEngine;

public class Choose_level : MonoBehaviour {

	public int value;
	public Transform act;
	public Transform icon;
	public static int levelAct;
	public GameObject diff;
	public GameObject panel_act;
	public GameObject btn_option;
	public GameObject[] xoay;
	public GameObject bongMo;
	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.GetInt( "level" ) == 0 )
		{
			PlayerPrefs.SetInt("level", 1);
		}
		
		Choose_act.setValue = PlayerPrefs.GetInt ( "level");
		
		foreach ( Transform obj in act )
		{
			obj.gameObject.GetComponent<Choose_act>().atv();
		}
		
		if(name == "hell_act")
		{
			// Saved level 10 gives hell value 2, and saved levels up to 8 give 0 or less, which
			// locks the tab further down.
			value = PlayerPrefs.GetInt( "level" ) - 8;
		}
		
		if(name == "Nightmare_act")
		{
			value = PlayerPrefs.GetInt( "level" ) - 4;
			
			
		}
		
		if( name == "normal_act" )
		{
			value = PlayerPrefs.GetInt( "level" );
			for( int i = 0; i < xoay.Length; i ++ )
			{
				xoay[i].SetActive(false);
			}
			if( value < 1 || value > 4 )
			  {
				  for( int i = 0; i < xoay.Length; i ++ )
			      {
				     xoay[i].SetActive(false);
			      }
			  }
			
			if(value >= 1 && value <= 4)
			{
				// Only act indices 1 to 4 have a xoay marker; value 3 enables xoay[2].
				xoay[value - 1].SetActive(true);
			}

		}
		
		if( value <= 0 )
		{
			bongMo.SetActive(true);
			GetComponent<BoxCollider2D>().enabled = false;
		}
		
		
		// 0.1 s later, ccc auto-selects the tab for the saved level: levels 1 to 4 select normal,
		// 5 to 8 select Nightmare, and above 8 select hell.
		Invoke("ccc" , 0.1f);
		
	
		
	}
	
	void OnMouseDown()
	{
		Choose_act.setValue = value;
		    btn_option.GetComponent<BoxCollider2D>().enabled = true;
			
			foreach ( Transform obj in act )
		    {
			   obj.gameObject.GetComponent<Choose_act>().atv();
		    }
			
			foreach ( Transform obj in icon )
			{
				if( obj.name == name )
				{
					obj.gameObject.SetActive( true );
				}
				else
				{
					obj.gameObject.SetActive( false );
				}
			}
		
		 if(name == "hell_act")
		{
			levelAct = 8 ;
			
		}
		
		if(name == "Nightmare_act")
		{
			levelAct = 4 ;
			
			
		}
		
		if( name == "normal_act" )
		{
			levelAct = 0;
		}
		
		for( int i = 0; i < xoay.Length; i ++ )
			{
				xoay[i].SetActive(false);
			}
			if( value < 1 || value > 4 )
			  {
				  for( int i = 0; i < xoay.Length; i ++ )
			      {
				     xoay[i].SetActive(false);
			      }
				 
			  }
			
			if(value >= 1 && value <= 4)
			{
				xoay[value - 1].SetActive(true);
			}
		
	}
	
	
	void OnMouseUp()
	{
		iTween.FadeTo(diff, 0, 0.5f);
		// The collapse to zero scale waits 0.4 s, so most of the 0.5 s fade is visible first.
		iTween.ScaleTo(diff, iTween.Hash("scale",new Vector3(0,0,0), "time", 0f, "delay", 0.4f));
	}
	
	void ccc()
	{
		
		if( PlayerPrefs.GetInt("level") <= 4 && name == "normal_act" )
		{
			OnMouseDown();
		}
		if( 4 < PlayerPrefs.GetInt("level") && PlayerPrefs.GetInt("level") <= 8 && name == "Nightmare_act")
		{
			OnMouseDown();
		}
		if( PlayerPrefs.GetInt("level") > 8 && name == "hell_act" )
		{
			OnMouseDown();
		}
		
	}
}
