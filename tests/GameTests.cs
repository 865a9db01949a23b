/*
 * Drives the Game scene through the shared SceneTest helpers: each test enters with Play, then
 * advances frames and asserts on scene objects, PlayerPrefs and saved files. The helper properties
 * look up the hero, the Game_Manager and the front enemy again on every read, so they stay usable
 * after a replay reloads the scene. KillFront and Win shorten fights by setting hit points to 1,
 * and Win also writes the static Game_Manager.count_die to end the wave early. Several tests also
 * set static counters on Character_Controller directly to reach a state in one step.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The Game scene: a level, the boss, the results, game over and the in-game menu.
public class GameTests : SceneTest
{
	static Character_Controller Hero { get { return Find("Character").GetComponent<Character_Controller>(); } }
	static Game_Manager Gm { get { return Find("GameManager").GetComponent<Game_Manager>(); } }
	/// <summary>
	/// The Enemy_Controller sits on a child named like its parent instance, so the lookup goes
	/// through Gm.ins[0]'s own name. This throws while ins[0] is null, so callers wait with
	/// FrontArrived first.
	/// </summary>
	static Enemy_Controller Front { get { return Gm.ins[0].transform.FindChild(Gm.ins[0].name).GetComponent<Enemy_Controller>(); } }
	/// <summary>
	/// Returns the state name or "not " plus it, so a failed Assert.Equal shows the expected state
	/// rather than a bare false.
	/// </summary>
	static string HeroState(string state) { return Find("Character").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(state) ? state : "not " + state; }

	static void Play(int level)
	{
		Load("main");
		PlayerPrefs.SetInt("tutorial", 1);
		Choose_act.levelStart = level;
		Host.Load("Game");
		// 3.2 seconds covers the opening fade: the first test checks that Button_game/5 is fully
		// opaque and enabled right after Play.
		Wait(3.2f);
	}

	/// <summary>
	/// The &amp;&amp; order matters: Front is only read once ins[0] exists. An enemy counts as
	/// arrived only at exactly x = 0 with its collider enabled.
	/// </summary>
	static bool FrontArrived() { return Gm.ins[0] != null && Gm.ins[0].transform.position.x == 0 && Front.GetComponent<Collider2D>().enabled; }

	// Weakens the front enemy and hits it with button 3 until it dies.
	static void KillFront()
	{
		Assert.True(Until(FrontArrived, 20));
		// The kill is detected by the static count_die rising, not by the object vanishing.
		// HitPoint = 1 lets one tap of 3 finish the enemy.
		int before = Game_Manager.count_die;
		Front.HitPoint = 1;
		Tap("3");
		Assert.True(Until(() => Game_Manager.count_die > before, 2));
	}

	// Skips the wave and kills the boss, the enemies left in front of it first.
	static void Win()
	{
		// Making count_die equal total_enemy ends the wave, after which Gm.cc is expected to hold
		// the boss within two seconds.
		Game_Manager.count_die = Gm.total_enemy;
		Assert.True(Until(() => Gm.cc != null, 2));
		Wait(0.6f);
		Enemy_Controller boss = Gm.cc.transform.FindChild(Gm.cc.name).GetComponent<Enemy_Controller>();
		// Every enemy still alive, plus the boss, gets one hit point. The loop below then taps 3
		// at most ten times, half a second apart, until the boss reports check_die.
		foreach (GameObject e in Gm.ins.Where(e => e != null).Append(Gm.cc))
			e.transform.FindChild(e.name).GetComponent<Enemy_Controller>().HitPoint = 1;
		for (int i = 0; i < 10 && !boss.check_die; i++) { Tap("3"); Wait(0.5f); }
		Assert.True(boss.check_die);
		// Three seconds lets the results panel slide in; the boss test finds Panel_GameOver at y =
		// 0 after the same wait.
		Wait(3);
	}

	[Fact]
	public void AfterTheFadeEnemiesWalkInAndTheirSkillsHurtTheHeroLessHisBlock()
	{
		Play(1);
		Assert.True(Collider("Button_game/5"));
		Assert.Equal(1, Alpha("Button_game/5"), 2);
		Assert.True(Until(FrontArrived, 10));
		Assert.Equal(-1.8f, Gm.ins[0].transform.position.y, 3);
		Assert.True(Until(() => Hero.HitPoint < 100, 10));
		// The first skill hit costs 10 of 100 hit points, and the health slider's x scale follows
		// as 90 / 100 = 0.9.
		Assert.Equal(90, Hero.HitPoint);
		Assert.Equal(0.9f, ScaleX("slider"), 3);
		// Holding 5 while the next skill lands halves the loss: 90 drops to 85, not 80.
		Host.Press(Find("Button_game/5"));
		Wait(0.3f);
		Assert.True(Until(() => Hero.HitPoint < 90, 10));
		Assert.Equal(85, Hero.HitPoint);
		Host.Release(Find("Button_game/5"));
		Assert.Null(Host.Find("eff_bg1(Clone)"));
		// At 85 no eff_bg1 appears, but after a hit taken from 45 it does.
		Hero.HitPoint = 45;
		Assert.True(Until(() => Hero.HitPoint < 45, 10));
		Assert.NotNull(Host.Find("eff_bg1(Clone)"));
	}

	[Fact]
	public void ButtonThreeBuildsChargeThatFourSpendsAndATimelyFiveCounters()
	{
		Play(1);
		Assert.True(Until(FrontArrived, 10));
		// Tapping 1 disables its own collider while 3 stays usable, and the front enemy's slider
		// shrinks below full.
		Tap("1");
		Assert.False(Collider("Button_game/1"));
		Assert.True(Collider("Button_game/3"));
		Wait(0.5f);
		Assert.True(Front.Slider.transform.localScale.x < 1);
		// Three taps of 3 light light3 but not light4 and enable 4; tapping 4 spends the charge,
		// turning light1 off and disabling 4 again.
		for (int i = 0; i < 3; i++) { Tap("3"); Wait(0.4f); }
		Assert.True(Active("light3"));
		Assert.False(Active("light4"));
		Assert.True(Collider("Button_game/4"));
		Tap("4");
		Assert.False(Active("light1"));
		Assert.False(Collider("Button_game/4"));
		Assert.Equal("Attack4_Animation", HeroState("Attack4_Animation"));

		// The counter window opens once the enemy's "skill" object passes x = -2.8. Pressing 5
		// then must switch the hero to Attack2_Animation within half a second and spawn
		// Attack2(Clone), and count_phandon ends at 1.
		Assert.True(Until(() => Host.Find("skill") != null && Host.Find("skill").transform.position.x < -2.8f, 10));
		Host.Press(Find("Button_game/5"));
		Assert.True(Until(() => HeroState("Attack2_Animation") == "Attack2_Animation", 0.5f));
		Host.Release(Find("Button_game/5"));
		Assert.True(Until(() => Host.Find("Attack2(Clone)") != null, 0.5f));
		Assert.Equal(1, Character_Controller.count_phandon);
	}

	[Fact]
	public void KillsCountPayCoinsThatAreSavedAndHealFromTheFourthInARow()
	{
		Play(1);
		KillFront();
		// After the first kill the kill counter shows kill_1, and the saved 10 coins are drawn as
		// coin_1, coin_0, most significant digit first.
		Assert.Equal("kill_1", Sprite("Count_Kill/n0"));
		Assert.True(Until(() => Host.Find("coin_fly(Clone)") != null, 2));
		Assert.True(Until(() => PlayerPrefs.GetInt("Coin") == 10, 2));
		Assert.Equal("coin_1", Sprite("Coin/n0"));
		Assert.Equal("coin_0", Sprite("Coin/n1"));
		Hero.HitPoint = 50;
		// With countMana preset to 3, the next kill is the fourth in a row: it heals 2 (50 to 52)
		// and shows hoiMana.
		Character_Controller.countMana = 3;
		KillFront();
		Assert.Equal(52, Hero.HitPoint);
		Assert.True(Active("hoiMana"));
	}

	[Fact]
	public void OneAttackKillingTwoEnemiesSavesTheCoinsOfEach()
	{
		Play(1);
		// This waits for the second enemy to stand at x = 2.5. The two coin values, 7 and 100,
		// differ so that a saved total of 107 proves each enemy paid once.
		Assert.True(Until(() => Gm.ins[1] != null && Gm.ins[1].transform.position.x == 2.5f, 20));
		Enemy_Controller second = Gm.ins[1].transform.FindChild(Gm.ins[1].name).GetComponent<Enemy_Controller>();
		Front.Coin = 7; second.Coin = 100;
		Front.HitPoint = 1; second.HitPoint = 1;
		Tap("button_test/4");
		Wait(5);
		Assert.Equal(107, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void AfterTheWaveTheBossComesItsDeathSavesTheLevelAndShowsTheResults()
	{
		Play(1);
		// Five kills clear level 1's wave. The manager is then expected to create the boss in
		// Gm.cc, and its mana bar is visible 0.6 s later.
		for (int i = 0; i < 5; i++) KillFront();
		Assert.True(Until(() => Gm.cc != null, 2));
		Wait(0.6f);
		Assert.True(Active("HitPoint_slider_boss/mana"));
		Enemy_Controller boss = Gm.cc.transform.FindChild(Gm.cc.name).GetComponent<Enemy_Controller>();
		Hero.HitPoint = 50;
		// countManaBoss = 10 makes one tap on the boss heal the hero by 2 (50 to 52), play a
		// boss_hurt clip and shrink the boss mana bar.
		Character_Controller.countManaBoss = 10;
		Tap("3");
		Assert.True(Until(() => Hero.HitPoint == 52, 1));
		Assert.StartsWith("boss_hurt", boss.GetComponent<AudioSource>().clip.name);
		Assert.True(ScaleX("HitPoint_slider_boss/mana") < 1);
		boss.HitPoint = 1;
		Wait(0.5f);
		Tap("3");
		Assert.True(Until(() => boss.check_die, 3));
		// The boss's death saves level 2 and disables button 3 at once; the results panel follows
		// after three seconds.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.False(Collider("Button_game/3"));
		Wait(3);
		Assert.Equal(0, Find("Panel_GameOver").transform.position.y, 3);
		Assert.True(Active("title_complete"));
		Assert.False(Active("title_gameover"));
		Assert.True(Active("btn_next"));
		Assert.False(Active("btn_rePlay"));
		// The results show 5 kills and 50 coins, which is 10 per kill as in KillFront.
		// score_save.txt holds exactly "50,0,0,0".
		Assert.Equal("num_5", Sprite("kill/n0"));
		Assert.Equal(new[] { "num_5", "num_0" }, new[] { Sprite("coin/n0"), Sprite("coin/n1") });
		// The time sprite is read again two seconds later and must be unchanged, so the clock
		// stops at the win.
		string time = Sprite("Time_game/n0");
		Assert.NotNull(time);
		Assert.True(Active("best_score"));
		Assert.Equal("50,0,0,0", File.ReadAllText(Path.Combine(Host.dataPath, "score_save.txt")));
		Wait(2);
		Assert.Equal(time, Sprite("Time_game/n0"));

		// btn_next logs an ad and shows bg_eff. Parrent moves past x = 10, then level 2 starts
		// with BG2, bgm_1 and levelStart 2.
		Tap("btn_next");
		Assert.Contains("GoogleAdmob (stand-in): ad shown", log.ToString());
		Assert.True(Active("bg_eff"));
		Assert.True(Until(() => Find("Parrent").transform.position.x > 10, 5));
		Assert.True(Until(() => Active("Button_game") && Collider("Button_game/3"), 10));
		Assert.True(Active("BG2"));
		Assert.False(Active("BG1"));
		Assert.Equal("bgm_1", Find("BGM").GetComponent<AudioSource>().clip.name);
		Assert.Equal(2, Choose_act.levelStart);
		Assert.True(Until(FrontArrived, 10));
	}

	[Fact]
	public void AfterTheFourthStageNextAndOkReturnToGameStartAndReplayReloads()
	{
		// After level 4, btn_next returns to GameStart instead of a fifth level. btn_ok does the
		// same from level 1 and switches the music to bgm_0.
		Play(4);
		Win();
		Tap("btn_next");
		Wait(0.6f);
		Assert.Equal("GameStart", Application.loadedLevelName);
		Play(1);
		Win();
		Tap("btn_ok");
		Wait(0.6f);
		Assert.Equal("GameStart", Application.loadedLevelName);
		Assert.Equal("bgm_0", Find("BGM").GetComponent<AudioSource>().clip.name);
		Play(1);
		// Setting hit points to 1 lets the next enemy hit kill the hero; btn_rePlay then reloads
		// with full health.
		Hero.HitPoint = 1;
		Assert.True(Until(() => Hero.HitPoint <= 0, 20));
		Wait(3);
		Tap("btn_rePlay");
		Wait(0.6f);
		Assert.Equal(100, Hero.HitPoint);
		// Splitting on "ad shown" gives one more piece than there are occurrences, so this counts
		// exactly three ad lines across the whole run.
		Assert.Equal(3, log.ToString().Split("ad shown").Length - 1);
	}

	[Fact]
	public void AtZeroHealthTheHeroDiesTheWaveStopsAndTheGameOverResultsSlideIn()
	{
		Play(1);
		Assert.True(Until(FrontArrived, 10));
		Tap("3");
		Hero.HitPoint = 1;
		Assert.True(Until(() => Hero.HitPoint <= 0, 20));
		// One frame after death, the sliders and Icon are hidden and every wave slot is cleared.
		// objParrent is empty, and button 3 is both disabled and transparent.
		Host.Frame();
		Assert.False(Active("slider"));
		Assert.False(Active("Icon"));
		Assert.All(Gm.ins, e => Assert.True(e == null));
		Assert.Equal(0, Find("objParrent").transform.childCount);
		Assert.False(Collider("Button_game/3"));
		Assert.Equal(0, Alpha("Button_game/3"));
		// After three seconds the game-over variant of the results panel is at y = 0, with
		// title_gameover and btn_rePlay shown and btn_next hidden.
		Wait(3);
		Assert.Equal(0, Find("Panel_GameOver").transform.position.y, 3);
		Assert.True(Active("title_gameover"));
		Assert.True(Active("btn_rePlay"));
		Assert.False(Active("btn_next"));
		Assert.Null(Host.Find("enemy1"));
		Assert.Equal(0, Gm.ins.Count(e => e != null));
	}

	[Fact]
	public void OptionPausesTheGameAndResumeGoesOn()
	{
		Play(1);
		Assert.True(Until(FrontArrived, 10));
		Tap("Option");
		Wait(1);
		// The option panel scales in to 0.7 and hides the game buttons. The front enemy's animator
		// sits in "Dung".
		Assert.Equal(0.7f, ScaleX("panel_option"), 3);
		Assert.False(Active("Button_game"));
		Assert.True(Front.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Dung"));
		// Over ten paused seconds neither Gm.count nor the hero's hit points change. After resume
		// the hero takes damage again.
		int spawned = Gm.count;
		float hp = Hero.HitPoint;
		Wait(10);
		Assert.Equal(spawned, Gm.count);
		Assert.Equal(hp, Hero.HitPoint);
		Tap("btn_resume");
		Wait(1);
		Assert.True(Active("Button_game"));
		Assert.Equal(0, ScaleX("panel_option"));
		Assert.True(Until(() => Hero.HitPoint < hp, 10));
		Tap("Option");
		// btn_replay inside the option panel reloads the level, so health is back at 100 within
		// 0.1 s.
		Tap("btn_replay");
		Wait(0.1f);
		Assert.Equal(100, Hero.HitPoint);
	}

	[Fact]
	public void TheInGameShopBuysAndEquipsAndTheHeroSwordChangesAtOnce()
	{
		// With 150 coins, buying the second sword leaves 50, so that sword costs 100.
		PlayerPrefs.SetInt("Coin", 150);
		Play(1);
		Assert.Equal("sword_1", Sprite("apply_sword1"));
		Tap("Option");
		Wait(1);
		Tap("btn_weapons");
		Wait(1);
		Assert.Equal(0.7f, ScaleX("panel_buy"), 3);
		Tap("Btn_Right");
		Tap("2/Buy");
		Wait(0.6f);
		Tap("btn_yes");
		Wait(0.6f);
		Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
		// Equipping changes both apply_sword sprites at once and sets Dame to 5. btn_equip_default
		// puts sword_1 back on apply_sword1.
		Tap("2/btn_equip");
		Assert.Equal("sword_2", Sprite("apply_sword1"));
		Assert.Equal("sword_2", Sprite("apply_sword2"));
		Assert.Equal(5, PlayerPrefs.GetInt("Dame"));
		Tap("btn_equip_default");
		Assert.Equal("sword_1", Sprite("apply_sword1"));
		// btn_back swaps the panels: the option panel returns to 0.7 and the shop shrinks to 0.
		Tap("btn_back");
		Wait(1);
		Assert.Equal(0.7f, ScaleX("panel_option"), 3);
		Assert.Equal(0, ScaleX("panel_buy"));
	}

	[Fact]
	public void ResignAndTheBackKeyReturnPanelSendTheFinalAttackOrGoBack()
	{
		Play(1);
		Tap("Option");
		Wait(1);
		Tap("btn_resign");
		Wait(1);
		Assert.Equal(0.7f, ScaleX("panel_resign"), 3);
		// Answering no to resign closes only that panel and leaves the option panel open.
		Tap("panel_resign/btn_no_r");
		Wait(1);
		Assert.Equal(0, ScaleX("panel_resign"));
		Assert.Equal(0.7f, ScaleX("panel_option"), 3);
		Tap("btn_resume");
		Wait(1);

		Assert.True(Until(FrontArrived, 10));
		// The back key opens panel_return and pauses the front enemy in "Dung". Answering no
		// resumes the fight.
		Host.Back();
		Wait(0.6f);
		Assert.Equal(0.7f, ScaleX("panel_return"), 3);
		Assert.True(Front.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Dung"));
		float hp = Hero.HitPoint;
		Tap("panel_return/btn_no_r");
		Wait(0.6f);
		Assert.Equal(0, ScaleX("panel_return"));
		Assert.True(Until(() => Hero.HitPoint < hp, 10));
		Host.Back();
		Wait(0.6f);
		// Answering yes ends the hero within two seconds, playing Die_Animation.
		Tap("panel_return/btn_yes_r");
		Assert.True(Until(() => Hero.HitPoint <= 0, 2));
		Assert.Equal("Die_Animation", HeroState("Die_Animation"));
	}

	[Fact]
	public void MusicAndSoundInTheGameMuteBgmBackgroundAndHero()
	{
		Play(1);
		Tap("Option");
		Wait(1);
		Tap("btn_music");
		Tap("btn_sound");
		Assert.Equal(0, Find("BGM").GetComponent<AudioSource>().volume);
		Assert.Equal(0, Find("BG2").GetComponent<AudioSource>().volume);
		Assert.Equal(0, Find("Character").GetComponent<AudioSource>().volume);
		Assert.True(Active("btn_music/is_off"));
		// The mute survives btn_replay: after the reload, BG2 and the hero's audio are still at
		// volume 0 and the sound button shows is_off.
		Tap("btn_replay");
		Wait(0.1f);
		Assert.Equal(0, Find("BG2").GetComponent<AudioSource>().volume);
		Assert.Equal(0, Find("Character").GetComponent<AudioSource>().volume);
		Assert.True(Active("btn_sound/is_off"));
	}

	[Fact]
	public void EffectsShowWhereTheyBelong()
	{
		Play(1);
		// Tapping Option plays its own click sound.
		Assert.True(Active("eff_ram"));
		Tap("Option");
		Assert.True(Find("Option").GetComponent<AudioSource>().isPlaying);
		Tap("btn_resume");
		Wait(1);
		Tap("3");
		// The tap effect is half faded at 0.2 s and gone by 0.6 s. Unity's overloaded == makes a
		// destroyed object equal null, hence the == null check rather than Assert.Null.
		// eff_attack2's animator is switched on and off over the same span.
		GameObject tapEffect = Host.Find("eff_button(Clone)");
		Assert.NotNull(tapEffect);
		Wait(0.2f);
		Assert.True(Find("eff_attack2").GetComponent<Animator>().enabled);
		Assert.InRange(tapEffect.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.9f);
		Wait(0.4f);
		Assert.True(tapEffect == null);
		Assert.False(Find("eff_attack2").GetComponent<Animator>().enabled);

		Assert.True(Until(FrontArrived, 10));
		Tap("3");
		Assert.True(Until(() => Host.Find("hit_spark(Clone)") != null, 1));

		// Ending the wave early brings the boss, whose meteor is expected to land and spawn
		// boss_hit.
		Game_Manager.count_die = Gm.total_enemy;
		Assert.True(Until(() => Host.Find("meteor") != null, 10));
		Assert.True(Until(() => Host.Find("boss_hit(Clone)") != null, 2));
		// A second meteor is made from boss1's Skill prefab at (3, -1.5) to check its own
		// timeline: expo appears within a second while fire stays off, and the meteor destroys
		// itself about 1.1 s later.
		GameObject meteor = (GameObject)UnityEngine.Object.Instantiate(Gm.boss[0].transform.FindChild("boss1").GetComponent<Enemy_Controller>().Skill, new Vector3(3, -1.5f, 0), Quaternion.identity);
		Assert.True(Until(() => meteor.transform.FindChild("expo").gameObject.activeSelf, 1));
		Assert.False(meteor.transform.FindChild("fire").gameObject.activeSelf);
		Wait(1.1f);
		Assert.True(meteor == null);

		// button_test/2 switches the hero to Attack2_Animation at once, without waiting for a
		// frame.
		Tap("button_test/2");
		Assert.Equal("Attack2_Animation", HeroState("Attack2_Animation"));
	}
}
