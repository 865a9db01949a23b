// The Game scene and its prefabs, and the parts the Tutorial shares with it: the hero with his
// bar, attacks and clips, and the combat buttons.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// An effect prefab is a sprite object of that name passed to Host.Prefab; each call builds a
	/// new object, so two fields given Fx of the same name hold separate objects.
	/// </summary>
	static GameObject Fx(string name) { return Host.Prefab(Img(name)); }

	// A hero's attack: the prefab root holds the hit box named like its button.
	static GameObject Attack(string n, float dame, float speed, bool destroyThis, float width, float height, float lifetime = 0, bool late = false)
	{
		// Only the root goes to Host.Prefab and the hit box hangs under it as a child; for
		// example, Attack("4", ...) gives a root Attack4 with a child named 4.
		GameObject root = Host.Prefab(O("Attack" + n));
		GameObject a = Img(n, root);
		a.tag = "Attack";
		BoxCollider2D box = a.AddComponent<BoxCollider2D>();
		box.size = new Vector3(width, height, 0);
		// A late attack starts with its collider switched off, and only a late attack gets
		// setDanh; of the hero's attacks, only at4 passes late.
		box.enabled = !late;
		if (late) a.AddComponent<setDanh>();
		Attack_Controller c = a.AddComponent<Attack_Controller>();
		// autoDes follows from lifetime: the default 0 leaves it false, so at4, with lifetime 3,
		// is the only attack built here with autoDes true and timeDes 3.
		c.dame = dame; c.speed = speed; c.destroy_this = destroyThis; c.autoDes = lifetime > 0; c.timeDes = lifetime;
		Img("trail", a);
		// Each attack gets its own hit_spark effect, because Fx builds a new one on every call.
		a.AddComponent<eff_actack>().eff = Fx("hit_spark");
		return root;
	}

	// An enemy's attack, moving toward the hero; the boss's meteor also falls.
	static GameObject Skill(string name, float dame, float speed, bool meteor = false)
	{
		// Unlike Attack and Enemy, the prefab root is the sprite itself, with no wrapper object.
		GameObject s = Host.Prefab(Img(name));
		s.tag = "Enemy_Attack";
		s.AddComponent<BoxCollider2D>().size = new Vector3(0.6f, 0.6f, 0);
		AudioSource au = s.AddComponent<AudioSource>();
		// playOnAwake makes each copy play the clip named like the skill, such as meteor, when it
		// appears.
		au.clip = Clip(name); au.playOnAwake = true;
		Skill_Enemy_control k = s.AddComponent<Skill_Enemy_control>();
		// Skill_Enemy_control.Update translates by -speed on x every frame, so speed 0.15 moves
		// the attack 0.15 units left per frame.
		k.dame = dame; k.speed = speed;
		if (meteor)
		{
			// Only the meteor gets a Rigidbody2D, with gravityScale left at 1, so it falls while
			// it moves left; its expo child starts inactive and its fire child active.
			s.AddComponent<Rigidbody2D>();
			ThienThachRoi t = s.AddComponent<ThienThachRoi>();
			t.expo = Img("expo", s, 0, 0, false); t.fire = Img("fire", s);
			s.AddComponent<eff_attack_of_boss>().eff = Fx("boss_hit");
		}
		return s;
	}

	// An enemy prefab: a root with a same-named child holding Enemy_Controller.
	static GameObject Enemy(string n, float hitPoint, int coin, GameObject skill, bool boss = false)
	{
		// The root and its child share the name n, which is why the Tutorial can reach the
		// animator with FindChild on the enemy's own name.
		GameObject root = Host.Prefab(O(n));
		GameObject e = Img(n, root, 0, boss ? 0 : 1);
		e.tag = "Enemys";
		BoxCollider2D box = e.AddComponent<BoxCollider2D>();
		// A boss box is 3 by 5 and any other enemy's box is 1.5 by 3; both start disabled.
		box.size = boss ? new Vector3(3, 5, 0) : new Vector3(1.5f, 3, 0);
		box.enabled = false;
		// The death clip is named after the enemy, for example enemy3_die.
		e.AddComponent<AudioSource>().clip = Clip(n + "_die");
		Animator an = e.AddComponent<Animator>();
		Enemy_Controller c = e.AddComponent<Enemy_Controller>();
		// score is set equal to coin, so a GameScene enemy counts 10 and a boss counts 50; bosses
		// get Speed_Attack 3 and others 5.
		c.HitPoint = hitPoint; c.Coin = coin; c.score = coin; c.start_attack = 2; c.Speed_Attack = boss ? 3 : 5;
		c.Skill = skill; c.Skill_parrent = O("Skill_parrent", e, -0.5f, boss ? 3 : 0.5f); c.attackAudio = Clip("attack");
		// Walk is added first and so becomes the default state; Attack fires Ins_skill at 0.3 s
		// and goes back to Walk at 0.6 s, while Die has no next state and holds its end after
		// firing die.
		if (!boss)
		{
			c._Slider = Img("_Slider", root, 0, 2.8f);
			c.Slider = Img("Slider", root, 0, 2.8f);
			an.AddState("Walk", 1, "Walk").AddState("Attack", 0.6f, "Walk", 0.3f, "Ins_skill")
				.AddState("Die", 0.5f, null, 0.5f, "die").AddState("Dung", 1, "Dung");
			return root;
		}
		// Idle is the boss's default state; boss_them_Animation fires Ins_skill twice, at 0.5 s
		// and 0.7 s; in Die, boss_die and die are both keyed at 1 s, so the first Tick that
		// reaches 1 s fires both in order.
		c.type_enemy = 1; c.isBoss = true;
		boss_audio b = e.AddComponent<boss_audio>();
		b.auc_attack = Clips("boss_attack1", "boss_attack2"); b.auc_thuong = Clips("boss_hurt1", "boss_hurt2"); b.auc_die = Clip("boss_die");
		an.AddState("Idle", 1, "Idle").AddState("Attack", 0.8f, "Idle", 0.1f, "audio_at", 0.4f, "Ins_skill")
			.AddState("boss_them_Animation", 1, "Idle", 0.1f, "audio_at", 0.5f, "Ins_skill", 0.7f, "Ins_skill")
			.AddState("Die", 1, null, 0.2f, "audio_die", 1, "boss_die", 1, "die").AddState("Dung", 1, "Dung");
		return root;
	}

	// Parrent/Character with his bar, attacks, effects, clips, sounds and sword sprites.
	static Character_Controller Hero(out GameObject sword1, out GameObject sword2)
	{
		GameObject parrent = O("Parrent", null, -4.9f, 0.77f);
		GameObject character = Img("Character", parrent);
		character.tag = "Character";
		character.AddComponent<BoxCollider2D>().size = new Vector3(1.5f, 4, 0);
		character.AddComponent<AudioSource>();
		// Character_Animation is added first and is the default; Play sets time to 0 with no
		// events counted as fired, so Undefender, keyed at 0, fires on every entry. The attack
		// states return to Character_Animation, while Defender, do_don1 and Die have no next state
		// and hold their end.
		character.AddComponent<Animator>()
			.AddState("Character_Animation", 1, "Character_Animation", 0, "Undefender")
			.AddState("Attack1_Animation", 0.4f, "Character_Animation", 0.05f, "ins_eff_chem1", 0.2f, "At1")
			.AddState("Attack2_Animation", 0.6f, "Character_Animation", 0.2f, "At2")
			.AddState("Attack3_Animation", 0.4f, "Character_Animation", 0.05f, "ins_eff_chem2", 0.2f, "At3")
			.AddState("Attack4_Animation", 0.6f, "Character_Animation", 0.05f, "ins_eff_chem3", 0.3f, "At4")
			.AddState("Defender_Animation", 0.5f, null, 0, "phandon", 0.15f, "Defender", 0.2f, "set_defen", 0.5f, "bandau")
			.AddState("do_don1_Animation", 0.3f, null, 0.3f, "chuyenAnimation")
			.AddState("Hit_Animation", 0.3f, "Character_Animation", 0, "attt")
			.AddState("Die_Animation", 1, null, 1, "Die_charac")
			.AddState("Jump_Animation", 1.8f, "Character_Animation");
		Character_Controller c = character.AddComponent<Character_Controller>();
		c.HitPoint = 100;
		// These are the stats per attack: at1 deals 10 and destroys itself, at2 deals 30 with a 4
		// by 4 box and speed 0, at3 deals 5, and at4 deals 20 and is late with lifetime 3.
		c.at1 = Attack("1", 10, 0.3f, true, 1, 1);
		c.at2 = Attack("2", 30, 0, false, 4, 4);
		c.at3 = Attack("3", 5, 0.25f, true, 1, 1);
		c.at4 = Attack("4", 20, 0.05f, false, 1.5f, 2, 3, true);
		// The three bar images share the point (-8, 4.5) and overlap; the Icon sits at (-3, 4.5).
		c.slider_bg = Img("slider_bg", null, -8, 4.5f);
		c._slider = Img("slider", null, -8, 4.5f);
		c.slider_mo = Img("slider_mo", null, -8, 4.5f);
		c.Icon = Img("Icon", null, -3, 4.5f);
		c.audio_at1 = Clip("at1"); c.audio_at2 = Clip("at2"); c.audio_at3 = Clip("at3"); c.audio_at4 = Clip("at4");
		c.dinh_don = Clips("hit1", "hit2"); c.character_die = Clips("die1", "die2");
		c.dam_kiem = Clips("slash1", "slash2"); c.doDon = Clips("block1", "block2"); c.hoimauAudio = Clip("heal");
		// These are prefabs from Fx, while eff_bg2 is an inactive object placed in the scene.
		c.do_don_eff = Fx("do_don_eff"); c.dinhDonEff = Fx("dinhDonEff"); c.eff_bg1 = Fx("eff_bg1"); c.eff2222 = Fx("eff2222");
		c.eff_bg2 = Img("eff_bg2", null, 0, 0, false);
		c.hoiMana = Img("hoiMana", character, 0, 0, false);
		c.hoiMana.AddComponent<AudioSource>();
		GameObject[] slash = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The three slash effects sit 1.5 to the right of the character; each Animator starts
			// disabled, and re-enabling it clears the state, so slash plays from the start and
			// fires stop_ani at 0.3 s.
			slash[i] = Img("eff_attack" + (i + 1), character, 1.5f, 0);
			slash[i].AddComponent<Animator>().AddState("slash", 0.3f, null, 0.3f, "stop_ani").enabled = false;
			slash[i].AddComponent<Animation_control>();
		}
		c.eff_attack1 = slash[0]; c.eff_attack2 = slash[1]; c.eff_attack3 = slash[2];
		// Both Default_Sword components share one array of five sprites, sword_0 to sword_4.
		Sprite[] swords = Enumerable.Range(0, 5).Select(i => new Sprite("sword_" + i)).ToArray();
		// The two sword objects are handed back so that GameScene can pass them to Shop as
		// apply_sword1 and apply_sword2.
		sword1 = Img("apply_sword1", character, 0.5f, 0.5f);
		sword2 = Img("apply_sword2", character, 0.5f, -0.5f);
		sword1.AddComponent<Default_Sword>().swords = swords;
		sword2.AddComponent<Default_Sword>().swords = swords;
		return c;
	}

	// Button_game with the given combat buttons, each with its own sprite child, and the charge lights.
	static GameObject Buttons(GameObject character, int[] values, params string[] names)
	{
		GameObject parent = O("Button_game");
		GameObject lights = O("lights", null, 3, -2.5f);
		// There are four inactive lights, light1 to light4, at x 0.5, 1, 1.5 and 2 under lights at
		// (3, -2.5).
		GameObject[] light = Enumerable.Range(1, 4).Select(i => Img("light" + i, lights, 0.5f * i, 0, false)).ToArray();
		// Button "5" always sits at x -6 and any other at 2*i: in GameScene "1", "3", "4", "5"
		// land at x 0, 2, 4 and -6, and in the Tutorial "3", "5" land at 0 and -6.
		GameObject[] buttons = names.Select((n, i) => Btn(n, parent, n == "5" ? -6 : 2 * i, -4)).ToArray();
		// child_3 is one shared hit box, tagged Attack, 2 by 3 and disabled, with only dame set to
		// 5; every Game_Button holds it.
		GameObject child3 = O("child_3", null, 0, -1);
		child3.tag = "Attack";
		BoxCollider2D hitBox = child3.AddComponent<BoxCollider2D>();
		hitBox.size = new Vector3(2, 3, 0);
		hitBox.enabled = false;
		child3.AddComponent<Attack_Controller>().dame = 5;
		GameObject tapEffect = Fx("eff_button");
		tapEffect.AddComponent<eff_button>();
		// values needs at least as many entries as names, or values[i] throws; in GameScene "1"
		// gets 1, "4" gets 3 and the rest get 0.
		for (int i = 0; i < names.Length; i++)
		{
			Img(names[i], buttons[i]);
			Game_Button g = buttons[i].AddComponent<Game_Button>();
			// Every Game_Button holds the same buttons array and the same lights and tap effect.
			g.Character = character; g.btn = buttons; g.light_s = light; g.value = values[i]; g.eff = tapEffect; g.child_3 = child3;
		}
		return parent;
	}

	static void GameScene()
	{
		GameObject admob = O("Admob");
		admob.AddComponent<GoogleAdmob>();
		GameObject bgs = O("BG");
		GameObject[] bg = new GameObject[4];
		// BG1 to BG4 start inactive, and each loops one ambient clip numbered from 0, so BG1 holds
		// ambient_0.
		for (int i = 0; i < 4; i++)
		{
			bg[i] = Img("BG" + (i + 1), bgs, 0, 0, false);
			AudioSource au = bg[i].AddComponent<AudioSource>();
			au.clip = Clip("ambient_" + i); au.loop = true; au.playOnAwake = true;
		}
		Img("eff_ram", null, 0, 3).AddComponent<autoDestroyWithRam>();
		GameObject bgNone = Img("bg_none");
		// The scene's coin counter sits at (5, 4.5); it is passed to Shop below, so the shop uses
		// it and builds no counter of its own.
		GameObject coin = Coins(null, 5, 4.5f);
		GameObject coinPos = O("Coin_Pos", coin, -0.6f, 0);
		// The kill counter has five digit slots and the sprites kill_0 to kill_9.
		Count_kill_enemys kills = O("Count_Kill", null, 0, 4.5f).AddComponent<Count_kill_enemys>();
		kills.Num = Slots(kills.gameObject, 5);
		kills.images = Digits("kill_");
		GameObject sword1, sword2;
		Character_Controller hero = Hero(out sword1, out sword2);
		GameObject character = hero.gameObject;
		GameObject buttons = Buttons(character, new[] { 1, 0, 3, 0 }, "1", "3", "4", "5");
		// After the buttons, so that a typed name finds a button before an attack of that name.
		hero.objParrent = O("objParrent");
		// The rank holder at (0, 2) has three children, rank1 to rank3.
		GameObject rank = O("rank", null, 0, 2);
		for (int i = 1; i <= 3; i++) Img("rank" + i, rank);

		GameObject bgEff = Img("bg_eff", null, 0, 0, false);
		bgEff.AddComponent<BoxCollider2D>().enabled = false;
		// Open is the default door state; each door state lasts 1 s, fires its event at 1 s and
		// then holds its end.
		bgEff.AddComponent<Animator>().AddState("Open_a_door_Animation", 1, null, 1, "o_ani")
			.AddState("Close_a_door_Animation", 1, null, 1, "c_ani");
		Bg_eff_control door = bgEff.AddComponent<Bg_eff_control>();
		door.character = character; door.btn = buttons.transform;

		GameObject gmObject = O("GameManager");
		Game_Manager gm = gmObject.AddComponent<Game_Manager>();
		// One normal skill prefab is shared by all five enemies, and one meteor by all four
		// bosses.
		GameObject normalSkill = Skill("skill", 10, 0.15f);
		gm.enemy = Enumerable.Range(1, 5).Select(i => Enemy("enemy" + i, 30, 10, normalSkill)).ToArray();
		GameObject meteor = Skill("meteor", 15, 0.2f, true);
		gm.boss = Enumerable.Range(1, 4).Select(i => Enemy("boss" + i, 150, 50, meteor, true)).ToArray();
		gm.BG = bg; gm.total_enemy = 5; gm.Ins_Coin = Fx("coin_fly"); gm.Coin_Pos = coinPos; gm.character = character;
		gm.bg_none = bgNone; gm.bg_eff = bgEff; gm.btn = buttons.transform; gm.rankParrent = rank.transform;
		// The boss bar at (3, 4.5) has mana and eff children, both inactive.
		GameObject bossBar = O("HitPoint_slider_boss", null, 3, 4.5f);
		Img("mana", bossBar, 0, 0, false);
		Img("eff", bossBar, 0, 0, false);

		GameObject panel = O("Panel");
		GameObject over = Img("Panel_GameOver", panel, 0, 8.97f);
		Panel_game_show show = over.AddComponent<Panel_game_show>();
		show.title_gameover = Img("title_gameover", over, 0, 3);
		show.title_complete = Img("title_complete", over, 0, 3);
		// The rows Time_game, kill and coin sit at y 2, 1 and 0, each with five slots showing num_
		// digits.
		GameObject[] numbers = new GameObject[3];
		string[] numberNames = { "Time_game", "kill", "coin" };
		for (int i = 0; i < 3; i++)
		{
			numbers[i] = O(numberNames[i], over, 0, 2 - i);
			Set_number_show n = numbers[i].AddComponent<Set_number_show>();
			n.Num = Slots(numbers[i], 5);
			n.images = Digits("num_");
		}
		// Time_game must share its object with Set_number_show, because pause_count_time reads the
		// seconds through GetComponent.
		numbers[0].AddComponent<Time_game>();
		GameObject best = Img("best_score", over, 2, 0, false);
		GameObject panelMo = Img("panel_mo", panel);
		GameObject memory = O("Memory_game");
		Game_m m = memory.AddComponent<Game_m>();
		// memory_score reads or creates score_save.txt in its Start.
		memory.AddComponent<memory_score>();
		m.kill = numbers[1]; m.coin = numbers[2]; m.count_ = kills.gameObject; m.best_score = best; m.game_mn = gmObject;

		hero.Panel_gameOver = over; hero.GameManager = gmObject; hero.button = buttons.transform; hero.bg_eff = bgEff;
		hero.time_ingame = numbers[0]; hero.memory = memory; hero.panel_mo = panelMo;

		GameObject panelMo1 = Img("panel_mo1");
		GameObject btnLeft;
		// Shop receives the in-game coin counter and both sword objects, so its Btn_Buy components
		// get them.
		GameObject shop = Shop(coin, out btnLeft, sword1, sword2);
		GameObject options = Img("panel_option");
		GameObject resign = Img("panel_resign");
		// attack_final is a skill with dame 1000 and speed 0.2, shared by the menu buttons and by
		// the quit buttons of Return.
		GameObject attackFinal = Skill("attack_final", 1000, 0.2f);
		GameObject btnOption = Btn("Option", null, -7, 4, true);
		string[] menu = { "Option", "btn_resume", "btn_replay", "btn_weapons", "btn_resign", "btn_back", "btn_yes_r", "btn_no_r" };
		GameObject[] menuParent = { null, options, options, options, options, shop, resign, resign };
		for (int i = 0; i < menu.Length; i++)
		{
			// Index 0 reuses btnOption. Entries 1 to 4 sit at x 0, y 2-i (btn_resume at 1, down to
			// btn_resign at -2). btn_back goes at (-1, -2) in the shop, btn_yes_r at (-1, -2) and
			// btn_no_r at (1, -2).
			GameObject b = i == 0 ? btnOption : Btn(menu[i], menuParent[i], i < 5 ? 0 : i == 7 ? 1 : -1, i < 5 ? 2 - i : -2, true);
			btn_shop_ingame s = b.AddComponent<btn_shop_ingame>();
			s.panel_shop = shop; s.game_manager = gmObject; s.button = buttons.transform; s.panel_option = options;
			s.attack_final = attackFinal; s.panel_resign = resign; s.panel_mo1 = panelMo1; s.btn_l = btnLeft;
		}
		foreach (string n in new[] { "btn_music", "btn_sound" })
		{
			// Music sits at x -2 and sound at x 2, both at y 2 on the option panel; each toggle
			// shows is_on and hides is_off.
			btn_MusicAndSound_ingame t = Btn(n, options, n == "btn_music" ? -2 : 2, 2, true).AddComponent<btn_MusicAndSound_ingame>();
			t.character = character; t.bg = bgs.transform;
			Toggle(t.gameObject, out t.is_on, out t.is_off);
		}
		foreach (string n in new[] { "btn_ok", "btn_rePlay", "btn_next" })
		{
			// btn_rePlay and btn_next share (2, -2); Panel_game_show always sets these two to
			// opposite states, so only one shows.
			Button_inGame b = Btn(n, over, n == "btn_ok" ? -2 : 2, -2).AddComponent<Button_inGame>();
			if (n == "btn_rePlay") show.btn_rePlay = b.gameObject;
			if (n == "btn_next") show.btn_next = b.gameObject;
			b.gm = gmObject; b.panel = over; b.memory = memory; b.best_score = best; b.panel_mo = panelMo;
			b.time_game = numbers[0]; b.rank_par = rank.transform; b.btn_option = btnOption; b._gm = admob;
		}

		GameObject ret = O("Return");
		// gm is set here, so the back key pauses through Game_Manager as well as opening
		// panel_return.
		previousScene back = ret.AddComponent<previousScene>();
		back.panel = Img("panel_return", ret);
		back.gm = gmObject;
		foreach (string n in new[] { "btn_yes_r", "btn_no_r" })
		{
			// These buttons use the same names as the resign panel's btn_yes_r and btn_no_r.
			Btn_QuitGame q = Btn(n, back.panel, n == "btn_yes_r" ? -1 : 1, -1, true).AddComponent<Btn_QuitGame>();
			q.gm = gmObject; q.attack_final = attackFinal;
		}

		GameObject tests = O("button_test", null, -2, 3);
		// The test buttons "1" to "4" sit at x 0.6 to 2.4 under (-2, 3), and each gets the
		// character as Char.
		for (int i = 1; i <= 4; i++) Btn(i.ToString(), tests, 0.6f * i, 0).AddComponent<button_test>().Char = character;
	}
}
