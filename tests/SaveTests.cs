/*
 * Checks the coin counter's digit sprites and memory_score's save file across a host reset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
	[Fact]
	public void CoinsShowAsDigitSpritesMostSignificantFirstCappedAtFiveDigits()
	{
		PlayerPrefs.SetInt("Coin", 305);
		Load("main");
		// 305 uses three of the five digit slots, most significant first; the unused slots have no
		// sprite.
		Assert.Equal(new[] { "coin_3", "coin_0", "coin_5", null, null },
			new[] { "n0", "n1", "n2", "n3", "n4" }.Select(n => Sprite("Coin/" + n)));
		PlayerPrefs.SetInt("Coin", 123456);
		// Start is called again to make the counter re-read the pref. 123456 needs six digits, so
		// it is drawn as 99999.
		Find("Coin").GetComponent<Coin_controller>().Start();
		Assert.Equal("coin_9", Sprite("Coin/n0"));
		Assert.Equal("coin_9", Sprite("Coin/n4"));
	}

	[Fact]
	public void BestScoresLastAcrossARestart()
	{
		memory_score first = new GameObject("Memory_game").AddComponent<memory_score>();
		Host.Frame();
		Assert.Equal(new[] { "0", "0", "0", "0" }, first.score);
		first.score[1] = "42";
		// After write_file and a full host reset, a new memory_score reads 42 back from the same
		// data folder.
		first.write_file();
		Host.Reset();
		memory_score again = new GameObject("Memory_game").AddComponent<memory_score>();
		Host.Frame();
		Assert.Equal("42", again.score[1]);
	}
}
