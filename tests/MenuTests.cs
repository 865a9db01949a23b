/*
 * Tests the main and GameStart menus through SceneTest. The saved "level" pref and sword_save.txt
 * decide which difficulty icon and acts open and which sword stats apply. The shop buys against
 * the "Coin" pref and writes its result back to sword_save.txt. The mute state travels between
 * scenes in the static btn_MusicAndSound_ingame.is_sound. OpenShop opens the option panel and then
 * the weapons panel, waiting for each to scale in.
 */
using System.IO;
using UnityEngine;
using Xunit;

// main and GameStart: options, shop, difficulty and acts.
public class MenuTests : SceneTest
{
	static void OpenShop()
	{
		Tap("btn_option");
		Wait(0.6f);
		Tap("btn_weapons");
		Wait(0.6f);
	}

	[Fact]
	public void SavedLevelSixPreselectsNightmareAndItsSecondActStartsLevelSix()
	{
		// Saved level 6 preselects Nightmare, with Act_2 open and Act_3 closed. hell_act shows
		// bongMo and its difficulty button is disabled.
		PlayerPrefs.SetInt("level", 6);
		Load("GameStart");
		Assert.True(Active("icon/Nightmare_act"));
		Assert.True(Collider("Act_2"));
		Assert.False(Collider("Act_3"));
		Assert.True(Active("hell_act/bongMo"));
		Assert.False(Collider("panel_deffi/hell_act"));
		// Tapping an open act sets levelStart, shows loading and logs an ad.
		Tap("Act_2");
		Assert.Equal(6, Choose_act.levelStart);
		Assert.True(Active("loading"));
		Assert.Contains("GoogleAdmob (stand-in): ad shown", log.ToString());
	}

	[Fact]
	public void TheNewestOpenActIsHighlighted()
	{
		Load("GameStart");
		Assert.True(Active("Act_1/light"));
		Assert.DoesNotContain("couldn't be called", log.ToString());
	}

	[Fact]
	public void ASwordCostingExactlyTheCoinsCanBeBought()
	{
		// A price equal to the coins held: page 2 shows no btnMo, and the confirm panel shows
		// sword/2 only.
		PlayerPrefs.SetInt("Coin", 100);
		Load("GameStart");
		OpenShop();
		Tap("Btn_Right");
		Assert.False(Active("2/btnMo"));
		Tap("2/Buy");
		Wait(0.6f);
		Assert.Equal(0.7f, ScaleX("panel_question"), 3);
		Assert.True(Active("sword/2"));
		Assert.False(Active("sword/1"));
		Tap("btn_yes");
		Wait(0.6f);
		// Zero coins are drawn as one digit, coin_0, with n1 left empty. The sword row then offers
		// btn_equip instead of Buy.
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("coin_0", Sprite("Coin/n0"));
		Assert.Null(Sprite("Coin/n1"));
		Assert.True(Active("2/btn_equip"));
		Assert.False(Active("2/Buy"));
		// From no save file, buying sword 2 writes exactly "1,1,2,".
		Assert.Equal("1,1,2,", File.ReadAllText(Path.Combine(Host.dataPath, "sword_save.txt")));
	}

	[Fact]
	public void BtnNoChangesNothingAndADearerSwordCannotBeBought()
	{
		PlayerPrefs.SetInt("Coin", 200);
		Load("GameStart");
		OpenShop();
		Tap("Btn_Right");
		Tap("2/Buy");
		Wait(0.6f);
		// btn_no leaves the coins and the buy button untouched and keeps the shop open.
		Tap("btn_no");
		Wait(0.6f);
		Assert.Equal(200, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0.7f, ScaleX("panel_buy"), 3);
		Assert.True(Active("2/Buy"));
		Tap("Btn_Right");
		// On page 3, with 200 coins, btnMo shows and Buy is disabled, so that sword costs more
		// than 200.
		Assert.True(Active("3/btnMo"));
		Assert.False(Collider("3/Buy"));
	}

	[Fact]
	public void EquipDefaultGoesBackToSwordOneStats()
	{
		Directory.CreateDirectory(Host.dataPath);
		// A save whose first field is 2 makes GameStart set Dame to 5 on load. Equip default then
		// rewrites the first field to 1 and sets Sword_chose "1", Dame 0 and Defen 2.
		File.WriteAllText(Path.Combine(Host.dataPath, "sword_save.txt"), "2,1,2,");
		Load("GameStart");
		Assert.Equal(5, PlayerPrefs.GetInt("Dame"));
		OpenShop();
		Tap("btn_equip_default");
		Assert.Equal("1", PlayerPrefs.GetString("Sword_chose"));
		Assert.Equal(0, PlayerPrefs.GetInt("Dame"));
		Assert.Equal(2, PlayerPrefs.GetFloat("Defen"));
		Assert.StartsWith("1,", File.ReadAllText(Path.Combine(Host.dataPath, "sword_save.txt")));
	}

	[Fact]
	public void MusicAndSoundTogglesCarryIntoGameStartAndMainTurnsSoundOnAgain()
	{
		Load("main");
		Tap("btn_option");
		Tap("btn_music");
		Tap("btn_sound");
		Assert.True(Active("btn_music/is_off"));
		Assert.False(Active("btn_sound/is_on"));
		Assert.Equal(0, Find("BGM").GetComponent<AudioSource>().volume);
		// After the mute, the static is_sound is 0 and the BGM volume is 0.
		Assert.Equal(0, btn_MusicAndSound_ingame.is_sound);
		Tap("btn_resume");
		Tap("btn_play_main");
		// btn_play_main keeps main for 0.4 s and switches to GameStart by 0.6 s. The off states
		// carry over there, and Act_1 plays no sound.
		Wait(0.4f);
		Assert.Equal("main", Application.loadedLevelName);
		Wait(0.2f);
		Assert.Equal("GameStart", Application.loadedLevelName);
		Wait(0.1f);
		Assert.True(Active("btn_music/is_off"));
		Assert.True(Active("btn_sound/is_off"));
		Assert.False(Find("Act_1").GetComponent<AudioSource>().isPlaying);
		Tap("btn_back");
		Wait(0.1f);
		Assert.Equal("main", Application.loadedLevelName);
		// Returning to main sets is_sound back to 1. The option button's click then plays again.
		Assert.Equal(1, btn_MusicAndSound_ingame.is_sound);
		Assert.True(Active("btn_sound/is_on"));
		Tap("btn_option");
		Assert.True(Find("btn_option").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void BackKeyOpensTheQuitPanelThatNoClosesAndYesQuits()
	{
		Load("main");
		Host.Back();
		Wait(0.6f);
		// The back key scales panel_quit in to 0.7 at full opacity. No closes it without quitting.
		Assert.Equal(0.7f, ScaleX("panel_quit"), 3);
		Assert.Equal(1, Alpha("panel_quit"), 3);
		Tap("panel_quit/btn_no");
		Wait(0.6f);
		Assert.Equal(0, ScaleX("panel_quit"));
		Assert.False(Host.quit);
		Host.Back();
		Tap("panel_quit/btn_yes");
		// Yes sets Host.quit and leaves playerprefs.txt in this test's data folder.
		Assert.True(Host.quit);
		Assert.True(File.Exists(Path.Combine(Host.dataPath, "playerprefs.txt")));
	}

	[Fact]
	public void OptionsHideThePlayButtonsAndTheShopPagesDimAtTheEnds()
	{
		Load("main");
		Tap("btn_option");
		Wait(1);
		// Options hide play and Quay.
		Assert.False(Active("play"));
		Assert.False(Active("Quay"));
		Assert.Equal(0.7f, ScaleX("panel_option"), 3);
		Tap("btn_weapons");
		Wait(1);
		Assert.Equal(0, ScaleX("panel_option"));
		// On shop page 1 the left arrow is dimmed to 0.5 and disabled. Three right taps reach the
		// last page, Kho_do/4, where the right arrow dims the same way. One left tap brings it
		// back to full.
		Assert.Equal(0.5f, Alpha("Btn_Left"), 3);
		Assert.False(Collider("Btn_Left"));
		Tap("Btn_Right");
		Tap("Btn_Right");
		Tap("Btn_Right");
		Assert.True(Active("Kho_do/4"));
		Assert.False(Active("Kho_do/1"));
		Assert.Equal(0.5f, Alpha("Btn_Right"), 3);
		Assert.False(Collider("Btn_Right"));
		Tap("Btn_Left");
		Assert.True(Active("Kho_do/3"));
		Assert.Equal(1, Alpha("Btn_Right"));
		Tap("panel_buy/btn_resume");
		Wait(1);
		Assert.True(Active("play"));
		Assert.True(Active("Quay"));
		Assert.Equal(0, ScaleX("panel_buy"));

		Host.Load("GameStart");
		Tap("btn_option");
		Wait(1);
		// In GameStart, panel_act shrinks to 0 while the options are open and returns to scale 1
		// after resume.
		Assert.Equal(0, ScaleX("panel_act"));
		Tap("btn_resume");
		Wait(1);
		Assert.Equal(1, ScaleX("panel_act"));
	}

	[Fact]
	public void WithNoSaveTheFirstNormalActIsOpenAndBackReturnsToMainWithOneBgm()
	{
		Load("main");
		Tap("btn_play_main");
		Wait(1);
		// Without a save, reaching GameStart leaves level 1: the normal icon, Act_1 with xoay,
		// Act_2 closed and Nightmare under bongMo.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.True(Active("icon/normal_act"));
		Assert.True(Active("Act_1/xoay"));
		Assert.False(Collider("Act_2"));
		Assert.True(Active("Nightmare_act/bongMo"));
		Tap("btn_change_act");
		Wait(0.6f);
		Assert.Equal(0.7f, ScaleX("panel_deffi"), 3);
		// While the difficulty panel is open, btn_option is disabled; choosing normal_act closes
		// the panel and enables it again.
		Assert.False(Collider("btn_option"));
		Tap("panel_deffi/normal_act");
		Wait(0.6f);
		Assert.Equal(0, ScaleX("panel_deffi"));
		Assert.True(Collider("btn_option"));
		Tap("btn_back");
		Wait(0.1f);
		Assert.Equal("main", Application.loadedLevelName);
		// Host.Show lists the scene's objects, one per line. Exactly one line starts with "BGM ",
		// so returning to main leaves a single BGM object.
		Assert.Single(Host.Show().Split('\n'), l => l.StartsWith("BGM "));
	}

	[Fact]
	public void AnOpenActLoadsTheGameAtItsLevelOnceTheTutorialIsDone()
	{
		PlayerPrefs.SetInt("level", 6);
		PlayerPrefs.SetInt("tutorial", 1);
		Load("main");
		Load("GameStart");
		// With the tutorial marked done, Act_2 loads Game directly, and the log carries
		// "levelStart6".
		Tap("Act_2");
		Wait(0.5f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Contains("levelStart6", log.ToString());
	}

	[Fact]
	public void PlayGameLoadsTheGameWithTheMusicAtFullVolume()
	{
		Load("main");
		// Btn_PlayGame reaches Game within 0.1 s with BGM at volume 1.
		Tap("Btn_PlayGame");
		Wait(0.1f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(1, Find("BGM").GetComponent<AudioSource>().volume);
	}
}
