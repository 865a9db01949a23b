// The Tutorial scene: the hero and buttons 3 and 5 of the Game scene, one enemy at a time, the
// kill counter and the titles that lead through attacking, blocking and countering.
using UnityEngine;

public static partial class Scenes
{
	static void TutorialScene()
	{
		GameObject sword1, sword2;
		Character_Controller hero = Hero(out sword1, out sword2);
		GameObject buttons = Buttons(hero.gameObject, new[] { 0, 0 }, "3", "5");
		GameObject btn5 = buttons.transform.FindChild("5").gameObject;
		foreach (string n in new[] { "arrow_par", "hold", "tap" }) Img(n, btn5, 0, 1, false);
		// Each tutorial button keeps its own collider, which the tutorial switches.
		foreach (Transform b in buttons.transform) b.GetComponent<Game_Button>().btn = new GameObject[0];
		hero.objParrent = O("objParrent");
		hero.panel_mo = Img("panel_mo");

		GameObject enemy = Enemy("enemyTutorial", 30, 0, Skill("skill", 10, 0.05f));
		enemy.transform.FindChild("enemyTutorial").GetComponent<Animator>().AddState("Attack", 1, "Walk",
			0, "GrandTutorial", 0.1f, "Ins_skill", 0.2f, "GrandSlowAnimation", 0.29f, "batBox", 0.3f, "GrandNormanAnimation", 0.9f, "checkCompleted");

		GameObject count = O("count_par", null, 0, 4);
		Tutorial_countHit counter = Img("countDie", count).AddComponent<Tutorial_countHit>();
		counter.num = Digits("count_");
		counter.num_1 = Img("num_1", count, -0.5f, 0);
		counter.num_2 = Img("num_2", count, 0.5f, 0);
		counter.gameObject.AddComponent<Animator>().AddState("count", 0.5f, null, 0.5f, "stopAni");

		// Titles that only fade in start transparent.
		GameObject title = O("Title");
		GameObject[] hidden = { Img("title5", null, 0, 2), Img("title51", null, 0, 2), Img("great", null, 0, 2), Img("7", title, 0, 2) };
		foreach (GameObject h in hidden) h.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		hero.title51 = hidden[1];
		hero.great = hidden[2];

		GameObject loading = Loading().gameObject;
		foreach (Transform b in buttons.transform) b.gameObject.AddComponent<TutorialBtnGame>().loading = loading;

		_Tutorial t = O("TutorialGm").AddComponent<_Tutorial>();
		t.btn = buttons.transform; t.enemy = enemy; t.character = hero.gameObject; t.countDie = counter.gameObject;
		t.title1 = Img("title1", null, 0, 2); t.title2 = Img("title2", null, 0, 2); t.title5 = hidden[0];
		t.titleHoiMau = Img("titleHoiMau", null, 0, 2);
		t.btn3 = buttons.transform.FindChild("3").gameObject; t.btn5 = btn5;
		t.arrow = Img("arrow", title, 2, -3, false); t.tap = Img("tap", title, 2, -2.5f, false);
	}
}
