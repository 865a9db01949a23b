/*
 * Handles press and release of the in-game skill buttons, each choosing its action by its object
 * name. A press plays an animation on Character unless Attack2_Animation is playing, and button
 * "3" also adds one charge to the static total, capped at 4. A release spends this button's value
 * from total, then redraws every button in btn and every light in light_s from the new balance, so
 * all instances share one total. Holding "5" raises the static flags state1 and stateBtn5 until
 * release.
 */
using UnityEngine;

public class Game_Button : MonoBehaviour {
    public GameObject Character;
    public static bool state1;
    public GameObject[] btn;
    public GameObject[] light_s;
    public int value;
    static int total;
    public GameObject eff;
    public GameObject child_3;
    public GameObject arrow;
    public static bool stateBtn5;
    bool skipped;
	// Use this for initialization
	void Start () {
        this.GetComponent<BoxCollider2D>().enabled = false;
        // Because total is static, every instance's Start resets the one shared balance to 0.
        total = 0;
	}
	void OnMouseDown()
    {
        Instantiate(eff, this.transform.position, Quaternion.identity);
        // A press during Attack2_Animation plays no attack, so its release spends nothing.
        skipped = Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation");
        if (this.name == "1")
        {
            if (!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
            {
                Character.GetComponent<Animator>().Play("Attack1_Animation");
                
            }

        }
        else if (this.name == "3")
        {
            if (!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
            {
                total +=1;
                // Each press adds one: 3 becomes 4, and 4 becomes 5 and then clamps back to 4.
                if(total>=4)
                {
                    total = 4;
                }
                    // The third argument starts the clip at 10% of its length. child_3's collider
                    // stays on until Enable_btn runs after the release.
                    Character.GetComponent<Animator>().Play("Attack3_Animation", -1, 0.1f);
                    child_3.GetComponent<BoxCollider2D>().enabled = true;
                
            }
        }
        else if(this.name == "4")
        {
            if (!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
            {
                Character.GetComponent<Animator>().Play("Attack4_Animation");
               
            }
        }
        else if(this.name == "5")
        {
            stateBtn5 = true;
            if(!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
            {
				Character.GetComponent<Animator>().Play("Defender_Animation");
				state1 = true;
			}
        }
       
    }
    void OnMouseUp()
    {
        // Releasing a button spends its value, down to 0, unless its press came during Attack2.
        // Buttons whose value exceeds the remaining total are disabled and drawn on layer 2.
        if(!skipped)
        {
            total -= value;
        }
        if(total<0)
        {
            total = 0;
        }
        // A button is usable when its value fits the remaining total. With total 1, a value-1
        // button is enabled at sorting order 0 and a value-2 button is disabled. Each button's
        // sprite sits on a child named like the button.
        for (int i=0;i<btn.Length;i++)
        {
            if (btn[i].GetComponent<Game_Button>().value <= total)
            {
                btn[i].GetComponent<BoxCollider2D>().enabled = true;
                btn[i].transform.FindChild(btn[i].name).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
            }
            else
            {
                btn[i].GetComponent<BoxCollider2D>().enabled = false;
                btn[i].transform.FindChild(btn[i].name).gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
            }
        }
        // The lights show the balance as a count: total 2 turns on light_s[0] and light_s[1] and
        // turns off the rest.
        for (int j=0;j<light_s.Length;j++)
        {
            if(j<total)
            {
                light_s[j].SetActive(true);
            }
            else
            {
                light_s[j].SetActive(false);
            }
        }
        if(this.name=="3")
        {
            // The delay is the "Speed" value that Kho_do.setup_sword copies from the equipped
            // sword.
            Invoke("Enable_btn", PlayerPrefs.GetFloat("Speed"));
        }
        if (this.name == "5")
        {
            if (!Character.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"))
            {
                Character.GetComponent<Animator>().Play("Character_Animation");
            }

            state1 = false;
            stateBtn5 = false;
        }
        
    }
    void Enable_btn()
    {
        child_3.GetComponent<BoxCollider2D>().enabled = false;
    }
}
