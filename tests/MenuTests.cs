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

	static bool Collider(string path) { return Find(path).GetComponent<Collider2D>().enabled; }

	[Fact]
	public void SavedLevelSixPreselectsNightmareAndItsSecondActStartsLevelSix()
	{
		PlayerPrefs.SetInt("level", 6);
		Load("GameStart");
		Assert.True(Active("icon/Nightmare_act"));
		Assert.True(Collider("Act_2"));
		Assert.False(Collider("Act_3"));
		Assert.True(Active("hell_act/bongMo"));
		Assert.False(Collider("panel_deffi/hell_act"));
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
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("coin_0", Sprite("Coin/n0"));
		Assert.Null(Sprite("Coin/n1"));
		Assert.True(Active("2/btn_equip"));
		Assert.False(Active("2/Buy"));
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
		Tap("btn_no");
		Wait(0.6f);
		Assert.Equal(200, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0.7f, ScaleX("panel_buy"), 3);
		Assert.True(Active("2/Buy"));
		Tap("Btn_Right");
		Assert.True(Active("3/btnMo"));
		Assert.False(Collider("3/Buy"));
	}

	[Fact]
	public void EquipDefaultGoesBackToSwordOneStats()
	{
		Directory.CreateDirectory(Host.dataPath);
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
}
