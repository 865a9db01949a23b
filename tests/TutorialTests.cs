/*
 * Walks the Tutorial scene. StartTutorial reaches it from main via Act_1 with the tutorial pref
 * unset, taps past two titles, and counts four kills of the tutorial enemy on num_1 against the
 * goal count_4. The title5 block step follows, where holding 5 costs 5 hit points instead of more.
 * The tests then branch on the timing of the counter: a timely press shows "great", saves tutorial
 * = 1 and loads Game at level 1, and an early one shows Title/7 and leaves the pref at 0.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	static float Hp { get { return Find("Character").GetComponent<Character_Controller>().HitPoint; } }
	static GameObject Skill { get { return Host.Find("skill"); } }

	static void StartTutorial()
	{
		Load("main");
		Tap("btn_play_main");
		Wait(1);
		Tap("Act_1");
		Assert.True(Until(() => Application.loadedLevelName == "Tutorial", 1));
		Wait(2);
		Assert.Equal(1, Alpha("title1"), 2);
		Assert.Equal(0, Find("enemyTutorial").transform.position.x, 2);
		Host.TapScreen();
		Wait(1.2f);
		Assert.Equal(1, Alpha("title2"), 2);
		Host.TapScreen();
		Assert.True(Active("Title/arrow"));
		for (int kill = 1; kill <= 4; kill++)
		{
			Tap("3");
			// Each tap of 3 is one kill: num_1 steps through count_1 to count_4, while num_2 stays
			// count_4.
			Assert.True(Until(() => Sprite("num_1") == "count_" + kill, 3));
			Assert.Equal("count_4", Sprite("num_2"));
		}
		Wait(3.5f);
		Assert.Equal(1, Alpha("title5"), 2);
		Assert.Equal(100, Hp);
		// After the kills, button 3 is disabled and only 5 stays usable, while the tutorial enemy
		// remains.
		Assert.False(Collider("Button_game/3"));
		Assert.True(Collider("Button_game/5"));
		Assert.NotNull(Host.Find("enemyTutorial"));

		Assert.True(Until(() => Active("5/hold"), 5));
		Host.Press(Find("Button_game/5"));
		Assert.True(Until(() => Alpha("title51") > 0.9f, 3));
		// Holding 5 from the hold prompt limits the next hit to 5 (100 to 95).
		Assert.Equal(95, Hp);
		Host.Release(Find("Button_game/5"));
	}

	[Fact]
	public void BlockingThenATimelyCounterCompletesTheTutorialAndLoadsTheGame()
	{
		StartTutorial();
		Assert.True(Until(() => Active("5/tap"), 6));
		// The counter is timed for when the skill object passes x = -3.6.
		Assert.True(Until(() => Skill.transform.position.x < -3.6f, 1));
		Host.Press(Find("Button_game/5"));
		Assert.True(Until(() => Alpha("great") > 0.9f, 1));
		Host.Release(Find("Button_game/5"));
		Assert.True(Find("Character").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Attack2_Animation"));
		Wait(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
		// The loading screen appears within 2.5 s, and Game follows within one more second.
		Assert.True(Until(() => Active("loading"), 2.5f));
		Assert.True(Until(() => Application.loadedLevelName == "Game", 1));
		Assert.Equal(1, Choose_act.levelStart);
	}

	[Fact]
	public void OnceButtonThreeIsPressedTheFirstAttackGainsTenOnly()
	{
		Load("Tutorial");
		Wait(1.2f);
		Host.TapScreen();
		Wait(1.2f);
		Host.TapScreen();
		Tap("3");
		// The attack animation is forced so that an Attack1 clone spawns. Its dame is read one
		// frame later and must be 20.
		Find("Character").GetComponent<Animator>().Play("Attack1_Animation");
		Assert.True(Until(() => Host.Find("Attack1(Clone)/1") != null, 1));
		Host.Frame();
		Assert.Equal(20, Find("Attack1(Clone)/1").GetComponent<Attack_Controller>().dame);
	}

	[Fact]
	public void ACounterPressedTooEarlyShowsTitleSeven()
	{
		StartTutorial();
		Assert.True(Until(() => Active("5/tap"), 6));
		// Pressing 5 as soon as the tap prompt shows, before the skill arrives, counts as too
		// early.
		Host.Press(Find("Button_game/5"));
		Wait(0.1f);
		Host.Release(Find("Button_game/5"));
		Assert.True(Until(() => Alpha("Title/7") > 0.9f, 2));
		Assert.Equal(0, PlayerPrefs.GetInt("tutorial"));
	}
}
