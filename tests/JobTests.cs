/*
 * Runs each main job end to end from the scene that starts it. The jobs are mode choice, register
 * with its email, the email and gift-code samples, the leaderboard, the shop unlock, map icons, a
 * level's start and waves, enemy and boss shooting, hits, the result screen, the tutorial, the
 * score popup and particle effects. Tests set RamboState fields and PlayerPrefs-backed values
 * around Load, drive the scene with clicks, presses, SendMessage and runs of simulated seconds,
 * then read state, drawn text and the log. Scene changes are checked with
 * Application.loadedLevelName after running for about a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using com.evrotra.amazon.email;
using com.evrotra.appwarp.user;

/// <summary>
/// One test a job of DESIGN.md's table, each from the scene that starts it.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void Mode_choice_sets_the_mode_and_opens_the_map()
	{
		Load("Mode");
		// The mode and its log line are set at the click, while the ChooseMap load only appears
		// after the one-second run.
		Click("Bt_hardest");
		Assert.Equal(3, RamboState.mode);
		Assert.Contains("Choose mode NightMare", Output);
		Run(1);
		Assert.Equal("ChooseMap", Application.loadedLevelName);
	}

	[Fact]
	public void Register_logs_in_and_sends_the_verification_email()
	{
		UseServers();
		Load("Login");
		// The Chartboost interstitial is logged by loading Login alone, before any input.
		Assert.Contains("Chartboost: interstitial at Default", Output);
		Get<dfTextbox>("email").Text = "job2@example.com";
		Get<dfTextbox>("pass").Text = "secret1";
		Click("Bt_register");
		// A 0.2-second run is enough here for the welcome text, both flags, the email and the
		// "login" pref to be set. The flow then logs out and leaves through Bt_next to Mode.
		Run(0.2f);
		Assert.Equal("Welcome job2@example.com", Get<dfLabel>("thongbao").Text);
		Assert.True(UserManager.offlineUserData.isSendEmail.getValue());
		Assert.True(UserManager.offlineUserData.isVerified.getValue());
		Assert.Contains("To: job2@example.com", Output);
		Assert.Equal(1, PlayerPrefs.GetInt("login"));
		Click("Bt_Logout");
		Run(0.1f);
		Assert.False(UserManager.isLogin());
		Click("Bt_next");
		Run(1);
		Assert.Equal("Mode", Application.loadedLevelName);
	}

	[Fact]
	public void Email_sample_sends_a_real_email()
	{
		UseServers();
		Load("Email");
		Field(2, "friend@example.com");
		Press("Send Real Email");
		Run(0.1f);
		// Field 2 is the destination address, and the last drawn line reports success with a
		// MessageID.
		Assert.Contains("[5] area: Success: True", Engine.drawn.Last());
		Assert.Contains("MessageID: ", Engine.drawn.Last());
	}

	[Fact]
	public void Gift_code_sample_logs_the_amount()
	{
		UseServers();
		Load("GiftCode");
		// Field 2 is left as loaded; GOLD500 alone logs 500.
		Field(3, "GOLD500");
		Press("Check");
		Run(0.1f);
		Assert.Contains("\n500\n", Output);
	}

	[Fact]
	public void Leaderboard_reports_the_summed_scores()
	{
		// Entries 0 and 49 give 100 + 50 = 150 in the logged report.
		RamboState.scores[0] = 100;
		RamboState.scores[49] = 50;
		Load("Menu");
		Click("Leaderboard");
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: you 150", Output);
	}

	[Fact]
	public void Unlock_offer_asks_the_store_and_closes()
	{
		Load("Shop");
		// With state_unlock at 5, the yes button asks the store for unlockclothers1, which the log
		// shows failing as unpaid. The offer panel still moves off to x = -2000, the 3D camera
		// turns back on and the shop tutorial state is 0.
		RamboState.state_unlock = 5;
		Click("BtYesUnlockGun");
		Assert.Contains("purchase of unlockclothers1 failed: unpaid", Output);
		Assert.True(RamboState.check_start_inapp);
		Assert.Equal(-2000, Get<dfPanel>("Unlockgun").RelativePosition.x);
		Assert.True(Get<Camera>("Camera 3D").enabled);
		Assert.Equal(0, Get<TutorialShop>("TutorialShop").state);
	}

	[Fact]
	public void Cleared_map_icons_hide()
	{
		// Setting state_level1[1] to 2 hides icon "2" while icon "1" stays, with the mode and
		// continue state as loaded.
		RamboState.state_level1[1] = 2;
		Load("ChooseMap");
		Assert.Null(Find("2"));
		Assert.NotNull(Find("1"));
	}

	[Fact]
	public void Level_starts_with_the_chosen_gun_and_the_health_bar()
	{
		// The health-bar width follows hp: 50 gives 55 here, and 99 gives 109 in the boss-bullet
		// test.
		RamboState.state_sung = 5;
		RamboState.hp_rambo = 50;
		Load("Level");
		Run(0.1f);
		Assert.NotNull(Find("sung5"));
		// Only sung5 remains among the children of Sung whose names start with "sung".
		Assert.Equal(new[] { "sung5" }, Find("Sung").GetComponentsInChildren<Transform>().Select(t => t.name).Where(n => n.StartsWith("sung")));
		Assert.Equal(-0.88f, Find("hieuungnongsung").transform.localPosition.x);
		Assert.Equal(55, Get<dfSprite>("hienthimau").Width);
		Assert.NotNull(Find("sungsang"));
		Assert.Null(Find("luudansang"));
	}

	[Fact]
	public void Waves_come_one_after_another()
	{
		Load("Level");
		// One SetNext and GoiQuai pair replaces Wave1 with Wave2 and lets the player move.
		Find("CallEnemy").SendMessage("SetNext");
		Find("CallEnemy").SendMessage("GoiQuai");
		Assert.Null(Find("Wave1"));
		Assert.NotNull(Find("Wave2"));
		Assert.True(Get<PlayerMove>("Rambo").move);
	}

	// Loads the level with only the named shooters of the level left active.
	private static void Alone(params string[] shooters)
	{
		Load("Level");
		foreach (string name in new[] { "Wave1", "Bear", "Boss", "BossVip", "BossVipFly" }.Except(shooters))
		{
			Find(name).SetActive(false);
		}
		// Clones already spawned at load are destroyed and one frame is run so the removals take
		// effect. Each shooter test then counts only the bullets fired after this point.
		Engine.Active().Where(o => o.name.EndsWith("(Clone)")).ToList().ForEach(Object.Destroy);
		Engine.Frame();
	}

	[Fact]
	public void Enemies_walk_warn_and_shoot()
	{
		// Wave1 alone raises exactly one VongTron warning with its sound in five seconds. Its
		// bullets are harmless because the tutorial is unfinished.
		Alone("Wave1");
		Run(5);
		Assert.Equal(1, Count("VongTron(Clone)"));
		Assert.Contains("sound: vongtron", Output);
		Assert.True(Count("BulletDichGia(Clone)") > 0);
		// The bear ends the five seconds back at waypoint 0 with move off, having fired bullets of
		// either kind.
		Alone("Bear");
		Run(5);
		Assert.Equal(0, Get<com.dev.util.lib.Pathfinding.WaypointBear>("Bear").currentWaypoint);
		Assert.False(Get<com.dev.util.lib.Pathfinding.WaypointBear>("Bear").move);
		Assert.True(Count("BulletDichGia(Clone)") + Count("BulletDichThat(Clone)") > 0);
	}

	[Fact]
	public void Bosses_shoot()
	{
		// The boss reaches waypoint 3 and fires at least two bullets within three seconds, and is
		// gone three seconds later. The two other bosses are checked for at least two bullets in
		// 3.2 seconds and at least four in 9.5 seconds.
		Alone("Boss");
		Run(3);
		Assert.Equal(3, Get<com.dev.util.lib.Pathfinding.WaypointBoss>("Boss").currentWaypoint);
		Assert.True(Count("BulletBossThat(Clone)") >= 2);
		Assert.Contains("sound: bossban", Output);
		Run(3);
		Assert.Null(Find("Boss"));
		Alone("BossVip");
		Run(3.2f);
		Assert.True(Count("BulletBossThat(Clone)") >= 2);
		Alone("BossVipFly");
		Run(9.5f);
		Assert.True(Count("BulletBossThat(Clone)") >= 4);
	}

	[Fact]
	public void A_boss_bullet_hurts_the_player_once_the_barrier_is_gone()
	{
		Load("Level");
		Run(0.1f);
		// While the barrier is up, the harmless boss bullet is removed with the barrier-hit sound.
		// Once hp_raochan is 0, a real boss bullet takes 1 hp and sets check_chieuden_nhanvat. In
		// the exposed pose the Boss's own prefab takes another point.
		Hit(Find("BulletBossGia"), "Rambo");
		Assert.Null(Find("BulletBossGia"));
		Assert.Contains("sound: dandichtrungraochan", Output);
		RamboState.hp_raochan = 0;
		Hit(Engine.Active().First(o => o.name == "BulletBossThat(Clone)"), "Rambo");
		Assert.Equal(99, RamboState.hp_rambo);
		Assert.Equal(109, Get<dfSprite>("hienthimau").Width);
		Assert.True(TouchScreen.check_chieuden_nhanvat);
		RamboState.state = RamboState.RAMBO_NUP;
		Get<Animator>("Rambo").SetBool("ban", true);
		Hit((GameObject)Object.Instantiate(Get<BossScrip>("Boss").bulletthat, Vector3.zero, Quaternion.identity), "Rambo");
		Assert.Equal(98, RamboState.hp_rambo);
	}

	[Fact]
	public void Result_screen_saves_the_stars_and_sells_bullets()
	{
		Load("Level");
		// Three stars with mode and level as loaded are written to state_level1[0] and to the
		// "statelevel10" key, formed as mode then index.
		RamboState.number_start = 3;
		RamboState.Game_state = RamboState.GAME_COMPLETE;
		RamboState.dola = 1234;
		Run(0.1f);
		Assert.Equal(3, RamboState.state_level1[0]);
		Assert.Equal(3, PlayerPrefs.GetInt("statelevel10"));
		Assert.Equal("1,234 $", Get<dfLabel>("Number_dola_complete").Text);
		// Buying costs 500 of the 1234 and gives 100 bullets. Pausing to the menu then saves them
		// under total_bullet_sungluc before ChooseMap loads.
		Click("Bt_yesbullet");
		Assert.Equal(734, RamboState.dola);
		Assert.Equal(100, Get<TouchScreen>("Rambo").total_bullet);
		Click("Bt_menu_pause");
		Assert.Equal(100, PlayerPrefs.GetInt("total_bullet_sungluc"));
		Run(1);
		Assert.Equal("ChooseMap", Application.loadedLevelName);
	}

	[Fact]
	public void Tutorial_leads_a_new_player_through_to_the_achievement()
	{
		Load("Level");
		// The mission icon is absent at the start of the tutorial, and the shooting hint appears
		// after about three seconds.
		Assert.Null(Find("IconMission"));
		Run(3.1f);
		Assert.Equal("Tap screen to shot", Get<dfLabel>("tutorial_text").Text);
		// Killing both tutorial enemies moves the tutorial to state 2, and setting bullet to 3
		// moves it to state 3.
		Find("Dich14").SendMessage("Dead");
		Find("Dich11").SendMessage("Dead");
		Run(0.1f);
		Assert.Equal(2, Get<TutorialControl>("Tutorial").state);
		RamboState.bullet = 3;
		Run(0.1f);
		Assert.Equal(3, Get<TutorialControl>("Tutorial").state);
		// The test jumps to state 4 with shield and vip set. After 4.2 seconds the tutorial has
		// reached state 6 and Dich12 is gone.
		Get<TutorialControl>("Tutorial").state = 4;
		Get<TouchScreen>("Rambo").check_shield = true;
		RamboState.check_vip = true;
		Run(4.2f);
		Assert.Equal(6, Get<TutorialControl>("Tutorial").state);
		Assert.Null(Find("Dich12"));
		// State 7 grants achievement 36 with a +100 $ notice. The panel slides back to x = -1000
		// after about three seconds, and three seconds later the tutorial is saved as done and
		// Loading is loaded.
		Get<TutorialControl>("Tutorial").state = 7;
		Run(0.1f);
		Assert.Equal(1, AchievementState.achievement[36]);
		Assert.Equal("Complete tutorial gameplay\n+100 $", Get<dfLabel>("AchievementText").Text);
		Assert.True(Get<dfPanel>("AchievementPanel").RelativePosition.x > 0);
		Run(3.1f);
		Assert.Equal(-1000, Get<dfPanel>("AchievementPanel").RelativePosition.x);
		Run(3);
		Assert.Equal(1, RamboState.check_huongdan);
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement36"));
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Score_popup_shows_the_points_rises_and_goes()
	{
		Load("Level");
		// The popup prefixes "+" to the text, rises within 0.3 seconds and is removed by 0.8
		// seconds.
		Find("Popup").SendMessage("setText", "100");
		Assert.Equal("+100", Get<TextMesh>("PopupText").text);
		float y = Find("Popup").transform.position.y;
		Run(0.3f);
		Assert.True(Find("Popup").transform.position.y > y);
		Run(0.5f);
		Assert.Null(Find("Popup"));
	}

	[Fact]
	public void Effects_restart_the_frame_after_they_are_enabled()
	{
		Load("Level");
		Find("BossVip").SetActive(false);
		GameObject effect = Find("BossVipFly").GetComponentsInChildren<Transform>().First(t => t.name == "effect").gameObject;
		ParticleSystem particles = effect.GetComponentsInChildren<ParticleSystem>()[0];
		// Emission stays off in the frame the effect is enabled and is on and playing after the
		// next frame.
		effect.SetActive(true);
		Assert.False(particles.enableEmission);
		Engine.Frame();
		Assert.True(particles.enableEmission);
		Assert.True(particles.isPlaying);
	}
}
