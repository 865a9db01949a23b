// The scenes as a scene file would hold them: only the objects, components, names, tags and
// field values that the scripts touch. Art is a blank placeholder: sprites and clips are names.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		// Program loads main first, and the other scenes are built only when loaded by these
		// names.
		Host.Register("main", MainScene);
		Host.Register("GameStart", GameStartScene);
		Host.Register("Game", GameScene);
		Host.Register("Tutorial", TutorialScene);
	}

	static GameObject O(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The parent is set before localPosition, so x and y are offsets from the parent;
		// SetActive runs last.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	// A sprite named like its object.
	static GameObject Img(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject go = O(name, parent, x, y, active);
		// The sprite always takes the object's own name.
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return go;
	}

	// A button: a sprite with a collider and a click sound.
	static GameObject Btn(string name, GameObject parent = null, float x = 0, float y = 0, bool click = false)
	{
		GameObject go = Img(name, parent, x, y);
		go.AddComponent<BoxCollider2D>();
		// Every button gets a 0.2 s click clip; effect_button_click is added only when click is
		// true.
		go.AddComponent<AudioSource>().clip = Clip("click", 0.2f);
		if (click) go.AddComponent<effect_button_click>();
		return go;
	}

	static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }
	static AudioClip[] Clips(params string[] names) { return names.Select(n => Clip(n)).ToArray(); }
	/// <summary>
	/// Ten sprites indexed by digit value, matching Set_number_show's images[digits[i] - '0'].
	/// </summary>
	static Sprite[] Digits(string prefix) { return Enumerable.Range(0, 10).Select(i => new Sprite(prefix + i)).ToArray(); }

	// Digit slots n0..n(count-1) under a parent.
	static GameObject[] Slots(GameObject parent, int count)
	{
		// Slots are 0.4 apart: five slots sit at x 0 to 1.6. Set_number_show fills from n0, so 42
		// fills n0 and n1 and blanks the rest.
		return Enumerable.Range(0, count).Select(i => Img("n" + i, parent, 0.4f * i, 0)).ToArray();
	}

	// The loading screen, hidden until an act or the tutorial's end shows it.
	static LoadSceneTest Loading()
	{
		// The loading screen starts inactive; loadSlider and icon both start at x -5.2.
		GameObject loading = O("loading", null, 0, 0, false);
		LoadSceneTest load = loading.AddComponent<LoadSceneTest>();
		load.loadSlider = Img("loadSlider", loading, -5.2f, 0);
		load.icon = Img("icon", loading, -5.2f, 0);
		return load;
	}

	static GameObject Coins(GameObject parent, float x, float y)
	{
		GameObject coin = O("Coin", parent, x, y);
		Coin_controller c = coin.AddComponent<Coin_controller>();
		c.Num = Slots(coin, 5);
		c.images = Digits("coin_");
		return coin;
	}

	// The on/off pair of a toggle.
	static void Toggle(GameObject button, out GameObject on, out GameObject off)
	{
		on = Img("is_on", button);
		off = Img("is_off", button, 0, 0, false);
	}

	// The weapon shop with its confirm panel; the sword items are both the pages and the stock.
	static GameObject Shop(GameObject coin, out GameObject btnLeft, GameObject sword1 = null, GameObject sword2 = null)
	{
		GameObject panel = Img("panel_buy", null, 0, 0);
		GameObject kho = O("Kho_do", panel);
		Kho_do k = kho.AddComponent<Kho_do>();
		// With no coin given, as in main and GameStart, the shop builds its own counter on the
		// panel at (3, 3).
		if (coin == null) coin = Coins(panel, 3, 3);
		// luu starts as 15 empty strings.
		k.luu = Enumerable.Repeat("", 15).ToArray();
		GameObject question = Img("panel_question", null, 0, 0);
		GameObject sword = O("sword", question, 0, 1);
		sword.AddComponent<Sword_setatv_child>();
		// The five arrays are read at the same index up to price.Length, so they must stay the
		// same length; item 1 is free with dame 0, and item 4 costs 1000 with dame 20 and speed
		// 0.15.
		int[] price = { 0, 100, 300, 1000 }, dame = { 0, 5, 10, 20 };
		float[] speed = { 0.3f, 0.25f, 0.2f, 0.15f }, cir = { 0, 2, 4, 8 }, defen = { 2, 3, 4, 5 };
		k.swords = new GameObject[price.Length];
		List<Btn_Buy> buttons = new List<Btn_Buy>();
		for (int i = 0; i < price.Length; i++)
		{
			string n = (i + 1).ToString();
			Img(n, sword);
			// Only the first item starts active; the others are hidden pages.
			GameObject item = Img(n, kho, 0, 0, i == 0);
			Btn_Buy_Properties p = item.AddComponent<Btn_Buy_Properties>();
			p.value = price[i]; p.Dame = dame[i]; p.speed = speed[i]; p.cir = cir[i]; p.defen = defen[i];
			// The buy, equip, applied and btnMo objects all sit at (0, -2) on their item.
			p.BtnBuy = Btn("Buy", item, 0, -2, true);
			p.BtnQuip = Btn("btn_equip", item, 0, -2, true);
			p.BtnApply = Img("applied", item, 0, -2);
			p.btnMo = Img("btnMo", item, 0, -2);
			buttons.Add(p.BtnBuy.AddComponent<Btn_Buy>());
			buttons.Add(p.BtnQuip.AddComponent<Btn_Buy>());
			k.swords[i] = item;
		}
		// That makes 11 Btn_Buy components: two per item, plus equip_default, yes and no, and the
		// loop below gives all of them the same references.
		buttons.Add(Btn("btn_equip_default", panel, 3, -2, true).AddComponent<Btn_Buy>());
		buttons.Add(Btn("btn_yes", question, -1, -1.5f, true).AddComponent<Btn_Buy>());
		buttons.Add(Btn("btn_no", question, 1, -1.5f, true).AddComponent<Btn_Buy>());
		foreach (Btn_Buy b in buttons)
		{
			b.panel_question = question; b.panel_parrent = panel; b.kho_do = kho; b.sword = sword.transform;
			b.coin = coin; b.apply_sword1 = sword1; b.apply_sword2 = sword2;
		}
		// Both arrow buttons get a Btn_move_icon with the same references to the stock and to each
		// other.
		btnLeft = Btn("Btn_Left", panel, -4, 0, true);
		GameObject right = Btn("Btn_Right", panel, 4, 0, true);
		foreach (GameObject arrow in new[] { btnLeft, right })
		{
			Btn_move_icon m = arrow.AddComponent<Btn_move_icon>();
			m.SelectParrent = kho.transform; m.Btn_l = btnLeft; m.Btn_r = right;
		}
		return panel;
	}

	// The option panel of main and GameStart: music, sound, resume and weapons.
	static GameObject Options(GameObject panelBuy, GameObject panelAct, GameObject panelMo, GameObject btnPlay, GameObject cir, GameObject btnLeft, int toggleMenu)
	{
		GameObject panel = Img("panel_option");
		string[] names = { "btn_music", "btn_sound", "btn_resume", "btn_weapons", "btn_resume" };
		// The first four buttons sit on the panel at y 1.5 down to -1.5; the second btn_resume
		// goes on the shop at (-6, 3).
		for (int i = 0; i < names.Length; i++)
		{
			// The last one closes the shop: its panel is the shop's.
			GameObject b = Btn(names[i], i < 4 ? panel : panelBuy, i < 4 ? 0 : -6, i < 4 ? 1.5f - i : 3, true);
			btn_musicandsound_act m = b.AddComponent<btn_musicandsound_act>();
			// Only music and sound get an on/off pair and take toggleMenu as type_menu; the rest
			// take 2, so in GameStart, which passes 2, all five get 2.
			if (i < 2) Toggle(b, out m.is_on, out m.is_off);
			m.type_menu = i < 2 ? toggleMenu : 2;
			// For the fifth button, panel_option is the shop panel.
			m.panel_buy = panelBuy; m.panel_option = i < 4 ? panel : panelBuy; m.panel_act = panelAct; m.panelMo = panelMo;
			m.btnPlay = btnPlay; m.cir = cir; m.btn_l = btnLeft;
		}
		return panel;
	}

	static void MainScene()
	{
		GameObject bgm = O("BGM");
		bgm.AddComponent<Dont_destroy_obj>();
		bgm.AddComponent<BGM_1>();
		AudioClip[] music = Clips("bgm_0", "bgm_1", "bgm_2", "bgm_3");
		bgm.AddComponent<BgmAoControl>().bgMusic = music;
		AudioSource au = bgm.AddComponent<AudioSource>();
		// The music source starts with bgm_0 and loops.
		au.clip = music[0]; au.loop = true; au.playOnAwake = true;

		// The play image and Quay share (0, -1).
		GameObject play = Img("play", null, 0, -1);
		Btn("btn_play_main", play).AddComponent<Button_inGame>();
		GameObject quay = Img("Quay", null, 0, -1);
		Btn("Btn_PlayGame", null, 4, -3, true).AddComponent<Btn_PlayGame>();
		GameObject panelMo = Img("panel_mo");
		GameObject btnLeft;
		// The main shop gets its own coin counter and no sword objects.
		GameObject panelBuy = Shop(null, out btnLeft);
		Btn_Shop shop = Btn("btn_option", null, -7, 4, true).AddComponent<Btn_Shop>();
		shop.Shop = Options(panelBuy, null, panelMo, play, quay, btnLeft, 0);
		shop.panel_mo = panelMo; shop.btnPlay = play; shop.Quay = quay;

		GameObject quit = O("Quit");
		// gm is left null here, so the back key only opens panel_quit and pauses nothing.
		previousScene back = quit.AddComponent<previousScene>();
		back.panel = Img("panel_quit", quit);
		// btn_yes and btn_no also exist in the shop's question panel.
		Btn("btn_yes", back.panel, -1, -1, true).AddComponent<Btn_QuitGame>();
		Btn("btn_no", back.panel, 1, -1, true).AddComponent<Btn_QuitGame>();
	}

	static void GameStartScene()
	{
		GameObject admob = O("Admob");
		admob.AddComponent<GoogleAdmob>();
		// Every act receives this hidden loading screen and its slider.
		LoadSceneTest load = Loading();
		GameObject loading = load.gameObject;
		GameObject panelMo = Img("panel_mo");
		GameObject btnOption = Btn("btn_option", null, -7, 4, true);

		// The difficulty panel comes first, so its buttons are found before the act panel's icons.
		GameObject diff = Img("panel_deffi");
		GameObject panelAct = Img("panel_act");
		GameObject icon = O("icon", panelAct, 0, 3);
		GameObject acts = O("acts", panelAct);
		GameObject[] lights = new GameObject[4], xoay = new GameObject[4];
		Choose_act[] act = new Choose_act[4];
		for (int i = 0; i < 4; i++)
		{
			// The acts sit at x 3i-4.5, that is -4.5, -1.5, 1.5 and 4.5, with values 1 to 4; each
			// shows a lock child held as eff.
			GameObject a = Img("Act_" + (i + 1), acts, 3 * i - 4.5f, 0);
			a.AddComponent<CircleCollider2D>();
			a.AddComponent<AudioSource>().clip = Clip("click", 0.2f);
			act[i] = a.AddComponent<Choose_act>();
			act[i].value = i + 1; act[i].eff = Img("lock", a); act[i].loading = loading; act[i].loadSlider = load.loadSlider; act[i]._gm = admob;
			lights[i] = Img("light", a, 0, 0, false);
			xoay[i] = Img("xoay", a, 0, 0, false);
		}
		// Only act 1 gets effArray; effActControl holds the same lights array.
		act[0].effArray = lights;
		panelAct.AddComponent<effActControl>().effArray = lights;
		string[] levels = { "normal_act", "Nightmare_act", "hell_act" };
		for (int i = 0; i < levels.Length; i++)
		{
			// Each level has an inactive icon and a button of the same name; the buttons sit at y
			// 1.5, 0 and -1.5.
			Img(levels[i], icon, 0, 0, false);
			GameObject b = Btn(levels[i], diff, 0, 1.5f - 1.5f * i, true);
			Choose_level c = b.AddComponent<Choose_level>();
			c.act = acts.transform; c.icon = icon.transform; c.diff = diff; c.panel_act = panelAct; c.btn_option = btnOption;
			// All three level buttons share the xoay array, but each gets its own inactive bongMo.
			c.xoay = xoay; c.bongMo = Img("bongMo", b, 0, 0, false);
		}
		foreach (string n in new[] { "btn_change_act", "btn_back" })
		{
			Btn_act b = Btn(n, panelAct, n == "btn_back" ? -7 : 0, -3, true).AddComponent<Btn_act>();
			b.panel_deffi = diff; b.panel_act = panelAct; b.btn_option = btnOption; b.act1 = act[0].gameObject;
		}

		GameObject btnLeft;
		GameObject panelBuy = Shop(null, out btnLeft);
		// Btn_Shop goes on the existing option button, and Options gets panelAct with play and
		// Quay left null.
		Btn_Shop shop = btnOption.AddComponent<Btn_Shop>();
		shop.Shop = Options(panelBuy, panelAct, panelMo, null, null, btnLeft, 2);
		shop.panel_mo = panelMo; shop.panel_act = panelAct;
	}
}
