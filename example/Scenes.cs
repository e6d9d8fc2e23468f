/*
 * Builds each scene named to Load from code. It creates GameObjects by name, adds the game's
 * components to them and fills the scripts' public fields with the objects they use. Obj is the
 * main building block: it names an object, parents it and sets it active or inactive, and Buttons,
 * Label and Path layer components or positions on top of it. Login and Level create objects in an
 * order that later lookups rely on, and Level splits the gameplay scene into the HUD, result
 * screen, tutorial and enemies. An unknown name logs and leaves the scene empty.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;
using com.evrotra.amazon.email;
using com.evrotra.appwarp.user;

/// <summary>
/// The scenes, built in code as the host's part: only the objects that each scene's scripts look
/// up by name, are wired to, or signal. Clips and art are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Load(string name)
	{
		switch (name)
		{
		case "Mode":
			Mode();
			break;
		case "Login":
			Login();
			break;
		case "Email":
			Email();
			break;
		case "GiftCode":
			GiftCode();
			break;
		case "Menu":
			// The Leaderboard object carries a dfControl alongside LeaderBoard, so it can be
			// clicked like a button.
			Obj("Leaderboard").AddComponent<dfControl>().gameObject.AddComponent<LeaderBoard>();
			break;
		case "Shop":
			Shop();
			break;
		case "ChooseMap":
			GameObject maps = Obj("Maps");
			// Ten map objects named '1' to '10' under Maps, each with its own Lockmap.
			for (int i = 1; i <= 10; i++)
			{
				Obj(i.ToString(), maps).AddComponent<Lockmap>();
			}
			break;
		case "Level":
			Level();
			break;
		default:
			// Returning here skips the 'loaded' message, so the log tells the two cases apart.
			Debug.Log("scene " + name + ": unknown, an empty scene");
			return;
		}
		Debug.Log("scene " + name + " loaded");
	}

	/// <summary>
	/// The parent is set before the active flag; an inactive object is out of reach of
	/// GameObject.Find and can only be reached through the fields that hold it.
	/// </summary>
	private static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
		{
			o.transform.parent = parent.transform;
		}
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The position is set after parenting and is a world position.
	/// </summary>
	private static GameObject Obj(string name, GameObject parent, Vector3 position)
	{
		GameObject o = Obj(name, parent);
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// Each button is a bare dfControl, which is what the host's click command calls DoClick on.
	/// </summary>
	private static void Buttons(GameObject parent, params string[] names)
	{
		foreach (string name in names)
		{
			Obj(name, parent).AddComponent<dfControl>();
		}
	}

	/// <summary>
	/// Returns the component rather than the object, so callers take .gameObject when a field wants
	/// the object.
	/// </summary>
	private static T Label<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	private static AudioClip Clip(string name)
	{
		// The host's Text prints a Unity object by its name, so each clip shows up as the name of
		// the field it fills.
		return new AudioClip { name = name };
	}

	private static void Mode()
	{
		Obj("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		GameObject menu = Obj("ModeMenu");
		menu.AddComponent<ModeControl>();
		Buttons(menu, "Bt_easy", "Bt_normal", "Bt_hardest", "Bt_back");
	}

	private static void Login()
	{
		GameObject menu = Obj("LoginMenu");
		menu.AddComponent<LoginControl>();
		GameObject form = Obj("gui_login", menu);
		Label<dfTextbox>("email", form);
		Label<dfTextbox>("pass", form);
		Buttons(form, "Bt_register", "Bt_login");
		Buttons(menu, "Bt_Logout", "Bt_back", "Bt_next");
		GameObject users = Obj("UserManager");
		UserManager manager = users.AddComponent<UserManager>();
		manager.emailController = users.GetComponent<EmailController>();
		ExampleUserManager example = users.AddComponent<ExampleUserManager>();
		example.userManager = manager;
		example.gui_login = form;
		// Bt_Logout was created active a few lines earlier; moving this lookup above that Buttons
		// call would leave bt_logout null.
		example.bt_logout = GameObject.Find("Bt_Logout");
		example.thongbao = Label<dfLabel>("thongbao", menu).gameObject;
	}

	private static void Email()
	{
		GameObject o = Obj("ExampleEmail");
		// Both components sit on one object, and the example script is wired to that controller.
		o.AddComponent<ExampleEmail>().emailController = o.AddComponent<EmailController>();
	}

	private static void GiftCode()
	{
		GameObject o = Obj("ExampleGiftCode");
		o.AddComponent<ExampleGiftCodeController>().giftController = o.AddComponent<GiftCodeController>();
	}

	private static void Shop()
	{
		GameObject shop = Obj("ShopMenu");
		shop.AddComponent<UnlockGunScrip>();
		GameObject panel = Obj("Unlockgun", shop);
		panel.AddComponent<dfPanel>().RelativePosition = new Vector3(200, 0, 0);
		Buttons(panel, "BtYesUnlockGun", "BtNoUnlockGun");
		Obj("Camera 3D").AddComponent<Camera>().enabled = false;
		Obj("TutorialShop").AddComponent<TutorialShop>();
		Obj("TutorialShopFashion").AddComponent<TutorialShopFashion>();
	}

	private static void Level()
	{
		GameObject camera = Obj("Main Camera", null, new Vector3(0, 1.5f, -3));
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<CameraControl>();
		// MusicControl and Control both require an AudioSource, which Unity adds along with the
		// component, so 'ms' and 'Cube' each get their own.
		MusicControl music = Obj("ms").AddComponent<MusicControl>();
		music.dichban = Clip("dichban");
		music.bossban = Clip("bossban");
		music.otono = Clip("otono");
		music.vongtron = Clip("vongtron");
		music.dandichtrungraochan = Clip("dandichtrungraochan");
		music.meobiban = Clip("meobiban");
		Obj("Cube").AddComponent<Control>().click = Clip("click");
		Obj("Admob").AddComponent<AdmobControl>();

		GameObject rambo = Obj("Rambo");
		rambo.tag = "rambo";
		rambo.AddComponent<Animator>();
		rambo.AddComponent<TouchScreen>();
		rambo.AddComponent<PlayerMove>();
		rambo.AddComponent<Clothers>();
		rambo.AddComponent<Collider>();
		GameObject barrier = Obj("raochan", null, new Vector3(0, 0, 2));
		barrier.tag = "raochan";
		barrier.AddComponent<Collider>();
		// A bare marker at the barrier's position with no components, named the way an Instantiate
		// copy would be.
		Obj("khoiraochan(Clone)", null, new Vector3(0, 0, 2));

		Hud();
		Result();
		Tutorial();
		Enemies();

		GameObject popup = Obj("Popup", null, new Vector3(0, 1, 10));
		// The Text component's text field holds the object that carries the TextMesh, not the
		// TextMesh itself.
		popup.AddComponent<Text>().text = Label<TextMesh>("PopupText", popup).gameObject;
	}

	private static void Hud()
	{
		GameObject hud = Obj("Hud");
		GuiControl gui = hud.AddComponent<GuiControl>();
		gui.luudansang = Obj("luudansang", hud);
		gui.sungsang = Obj("sungsang", hud);
		Label<dfSprite>("hienthimau", hud).Width = 111;

		GameObject achievement = Obj("Achievement");
		Achievement_Gameplay notice = achievement.AddComponent<Achievement_Gameplay>();
		notice.panel = Label<dfPanel>("AchievementPanel", achievement);
		// The panel starts at x -1000, and Achievement_Gameplay.thongbao moves it to x 250 to show
		// a notice.
		notice.panel.RelativePosition = new Vector3(-1000, 0, 0);
		notice.panel.gameObject.AddComponent<Tatthongbao>();
		notice.noidung = Label<dfLabel>("AchievementText", notice.panel.gameObject);

		GameObject guns = Obj("Sung");
		SungControl sung = guns.AddComponent<SungControl>();
		// 33 slots, sung0 to sung32, all created inactive, so they are reachable only through this
		// array.
		sung.sung = new GameObject[33];
		for (int i = 0; i < sung.sung.Length; i++)
		{
			sung.sung[i] = Obj("sung" + i, guns, false);
		}
		sung.hieuungnongsung = Obj("hieuungnongsung", guns);
	}

	private static void Result()
	{
		GameObject result = Obj("GameOver");
		result.AddComponent<GameOver_Control>();
		Label<dfLabel>("Score", result);
		Label<dfLabel>("Number_dola_complete", result);
		Label<dfSprite>("Star2", result);
		Label<dfSprite>("Star3", result);
		// Each dialog's yes and no buttons sit under their own panel.
		Buttons(Label<dfPanel>("BuyBullet", result).gameObject, "Bt_yesbullet", "Bt_nobullet");
		Buttons(Label<dfPanel>("Recom", result).gameObject, "BT_yesrecomend", "BT_norecomend");
		Label<dfTweenVector3>("IAB_dola", result);
		Buttons(result, "Bt_Continue", "btarchievement", "Bt_rank", "Bt_menu", "Bt_restart", "Bt_Continue_pause", "Bt_menu_pause", "Bt_restart_pause");
	}

	private static void Tutorial()
	{
		GameObject tutorial = Obj("Tutorial");
		TutorialControl control = tutorial.AddComponent<TutorialControl>();
		control.bantay = Label<dfSprite>("bantay", tutorial).gameObject;
		control.text = Label<dfLabel>("tutorial_text", tutorial).gameObject;
		control.text1 = Label<dfLabel>("tutorial_intro", tutorial).gameObject;
		// Bare objects with no components, present only so that lookups by these names find
		// something.
		Obj("IconMission");
		Obj("MissionNumber");
	}

	private static void Enemies()
	{
		// One instance of each effect is made, and the same objects are handed to every bullet
		// script below.
		GameObject noDanDich = Engine.Prefab("no_dandich");
		GameObject hieuUngKhoi = Engine.Prefab("hieuungkhoi");
		GameObject hieuUngNo = Engine.Prefab("hieuungno");
		GameObject vongtron = Engine.Prefab("VongTron");
		vongtron.AddComponent<VongTronControl>();
		BulletScripDichThat dichThat = Bullet("BulletDichThat").AddComponent<BulletScripDichThat>();
		dichThat.no_dandich = noDanDich;
		dichThat.hieuungkhoi = hieuUngKhoi;
		dichThat.hieuungno = hieuUngNo;
		BulletScripDichGia dichGia = Bullet("BulletDichGia").AddComponent<BulletScripDichGia>();
		dichGia.no_dandich = noDanDich;
		dichGia.hieuungkhoi = hieuUngKhoi;
		dichGia.hieuungno = hieuUngNo;
		GameObject bossThat = Bullet("BulletBossThat");
		bossThat.AddComponent<BulletScripBossthat>().no_dandich = noDanDich;
		// Unlike the other bullets, this one is built with Obj at (0, 1, 6), with the same
		// Rigidbody and Collider that Bullet adds.
		GameObject bossGia = Obj("BulletBossGia", null, new Vector3(0, 1, 6));
		bossGia.AddComponent<Rigidbody>();
		bossGia.AddComponent<Collider>();
		bossGia.AddComponent<BulletScripBossGia>().no_dandich = noDanDich;

		// Both waves start inactive and are handed to CallEnemy in order, Wave1 first.
		GameObject wave1 = Obj("Wave1", null, false);
		string[] names = { "Dich11", "Dich12", "Dich13", "Dich14", "Dich15", "Enemy_hama13" };
		for (int i = 0; i < names.Length; i++)
		{
			// x = i * 2 - 5 spreads the six soldiers across x -5, -3, -1, 1, 3 and 5, each
			// starting at z 25.
			Soldier(names[i], wave1, i * 2 - 5, dichThat.gameObject, dichGia.gameObject, vongtron);
		}
		GameObject wave2 = Obj("Wave2", null, false);
		Soldier("Dich21", wave2, -2, dichThat.gameObject, dichGia.gameObject, vongtron);
		Soldier("Dich22", wave2, 2, dichThat.gameObject, dichGia.gameObject, vongtron);
		Obj("CallEnemy").AddComponent<CallEnemy>().enemies = new[] { wave1, wave2 };

		GameObject bear = Obj("Bear", null, new Vector3(10, 0, 25));
		bear.AddComponent<Animator>();
		// The bear starts on its second waypoint, (10, 0, 25), so its first leg walks to (6, 0,
		// 18).
		bear.AddComponent<WaypointBear>().waypoints = Path("BearPath", new Vector3(6, 0, 18), new Vector3(10, 0, 25));
		EnemyBearScrip bearScrip = bear.AddComponent<EnemyBearScrip>();
		bearScrip.vitriban = Obj("vitriban", bear, new Vector3(10, 1, 24));
		bearScrip.bulletthat = dichThat.gameObject;
		bearScrip.bulletgia = dichGia.gameObject;
		bearScrip.vongtron = vongtron;

		GameObject boss = Boss("Boss");
		WaypointBoss path = boss.AddComponent<WaypointBoss>();
		// Twice the agent's default speed of 2.
		path.speed = 4;
		// WaypointBoss puts the boss on the first point and sends it toward the second, so it
		// sweeps through x -3, 0 and 3 to 6 and then back toward -6.
		path.waypoints = Path("BossPath", new Vector3(-6, 2, 30), new Vector3(-3, 2, 28), new Vector3(0, 2, 27), new Vector3(3, 2, 28), new Vector3(6, 2, 30));
		BossScrip bossScrip = boss.AddComponent<BossScrip>();
		bossScrip.vitriban1 = Child(boss, "vitriban1");
		bossScrip.vitriban2 = Child(boss, "vitriban2");
		bossScrip.effect_gun = Child(boss, "effect");
		bossScrip.bulletthat = bossThat;

		GameObject vip = Boss("BossVip");
		// Boss creates every boss at the origin, so each one is moved to its own spot here.
		vip.transform.position = new Vector3(0, 3, 30);
		BossVipScrip vipScrip = vip.AddComponent<BossVipScrip>();
		vipScrip.vitriban1 = Child(vip, "vitriban1");
		vipScrip.vitriban2 = Child(vip, "vitriban2");
		vipScrip.effect_gun = Child(vip, "effect");
		vipScrip.bulletthat = bossThat;

		GameObject fly = Boss("BossVipFly");
		fly.transform.position = new Vector3(4, 5, 28);
		BossVipFly flyScrip = fly.AddComponent<BossVipFly>();
		flyScrip.vitriban1 = Child(fly, "vitriban1");
		flyScrip.vitriban2 = Child(fly, "vitriban2");
		flyScrip.effect_gun = Child(fly, "effect");
		// Only the flying boss gets these two extra transforms.
		flyScrip.sung1 = Obj("sung1", fly).transform;
		flyScrip.sung2 = Obj("sung2", fly).transform;
		flyScrip.bulletthat = bossThat;
	}

	private static GameObject Bullet(string name)
	{
		GameObject bullet = Engine.Prefab(name);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		return bullet;
	}

	private static void Soldier(string name, GameObject wave, float x, GameObject bulletthat, GameObject bulletgia, GameObject vongtron)
	{
		GameObject soldier = Obj(name, wave, new Vector3(x, 0, 25));
		soldier.AddComponent<Animator>();
		// Each soldier's two-point path runs from (x, 0, 20) to (x + 2, 0, 22), with objects named
		// e.g. Dich11_path0 and Dich11_path1; its muzzle sits at (x, 1, 19.5).
		soldier.AddComponent<WaypointAgent>().waypoints = Path(name + "_path", new Vector3(x, 0, 20), new Vector3(x + 2, 0, 22));
		EnemyScrip enemy = soldier.AddComponent<EnemyScrip>();
		enemy.vitriban = Obj("vitriban", soldier, new Vector3(x, 1, 19.5f));
		enemy.bulletthat = bulletthat;
		enemy.bulletgia = bulletgia;
		enemy.vongtron = vongtron;
	}

	// A boss with an animator, two muzzles and a gun effect that restarts its particles when shown.
	private static GameObject Boss(string name)
	{
		GameObject boss = Obj(name);
		boss.AddComponent<Animator>();
		Obj("vitriban1", boss);
		Obj("vitriban2", boss);
		GameObject effect = Obj("effect", boss, false);
		Obj("particles", effect).AddComponent<ParticleSystem>();
		effect.AddComponent<CFX_ShurikenThreadFix>();
		return boss;
	}

	/// <summary>
	/// Returns the first match in the order GetComponentsInChildren yields, the parent included, or
	/// null when no name matches.
	/// </summary>
	private static GameObject Child(GameObject parent, string name)
	{
		foreach (Transform t in parent.GetComponentsInChildren<Transform>())
		{
			if (t.name == name)
			{
				return t.gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// One root object per point, named with its index, e.g. BossPath0 to BossPath4; the returned
	/// transforms keep the given order.
	/// </summary>
	private static Transform[] Path(string name, params Vector3[] points)
	{
		Transform[] path = new Transform[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			path[i] = Obj(name + i, null, points[i]).transform;
		}
		return path;
	}
}
