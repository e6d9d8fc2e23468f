/*
 * Checks enemy bullets in the Level scene and a WaypointAgent in an empty scene. Shots are fired
 * by calling EnemyScrip's Shot through Engine.Call, and hits go through Hit(bullet, target).
 * Outcomes are read from RamboState fields, counts of named clones, the log and the camera.
 * Several tests create a bullet directly from the enemy's bulletthat or bulletgia prefab, so the
 * hit code is exercised without any shot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using com.dev.util.lib.Pathfinding;

/// <summary>
/// Enemies' shots, the bullets' hits, the waves and the waypoint agents they walk on.
/// </summary>
public class EnemyTests : SceneTest
{
	/// <summary>
	/// The number is the mode at level 1 and the mode plus 3 at later levels. For example, mode 2
	/// at level 3 gives 5, so rolls 1 to 5 make a real bullet and 6 to 9 do not.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 1)]
	[InlineData(1, 2, 4)]
	[InlineData(2, 1, 2)]
	[InlineData(2, 3, 5)]
	[InlineData(3, 1, 3)]
	[InlineData(3, 2, 6)]
	public void After_the_tutorial_a_shot_is_real_when_the_roll_is_at_most_the_modes_number(int mode, int level, int number)
	{
		RamboState.mode = mode;
		RamboState.level = level;
		RamboState.check_huongdan = 1;
		Load("Level");
		EnemyScrip enemy = Get<EnemyScrip>("Dich11");
		// Both random sources are seeded with 11. The loop draws roll.Next(1, 10), which returns 1
		// to 9, once per shot to predict how many real bullets Shot adds.
		UnityEngine.Random.InitState(11);
		System.Random roll = new System.Random(11);
		int real = Count("BulletDichThat(Clone)");
		int expected = real;
		for (int i = 0; i < 30; i++)
		{
			expected += roll.Next(1, 10) > number ? 0 : 1;
			Engine.Call(enemy, "Shot");
		}
		Assert.Equal(expected, Count("BulletDichThat(Clone)"));
		// Guards against a seed that adds no real bullet, which would make the speed check below
		// pass vacuously.
		Assert.True(expected > real);
		List<GameObject> bullets = Engine.Active().Where(o => o.name == "BulletDichThat(Clone)").ToList();
		Engine.Frame();
		// After one frame a real bullet's speed must be 7, 9 or 12 for modes 1, 2 and 3, to three
		// decimal places.
		Assert.All(bullets, b => Assert.Equal(new[] { 0f, 7f, 9f, 12f }[mode], b.GetComponent<Rigidbody>().velocity.magnitude, 3));
	}

	[Fact]
	public void During_the_tutorial_every_shot_is_harmless()
	{
		// check_huongdan is not set here, so the tutorial counts as unfinished. All 30 shots
		// become BulletDichGia clones and none are real.
		RamboState.mode = 3;
		RamboState.level = 5;
		Load("Level");
		for (int i = 0; i < 30; i++)
		{
			Engine.Call(Get<EnemyScrip>("Dich11"), "Shot");
		}
		Assert.Equal(0, Count("BulletDichThat(Clone)"));
		Assert.Equal(30, Count("BulletDichGia(Clone)"));
	}

	/// <summary>
	/// An exposed player loses 1 hp whether the barrier is at 5 or at 0. With the shield on, hp
	/// stays at 100, one no_dandich effect appears and the camera flag stays off. The bullet is
	/// removed in every case.
	/// </summary>
	[Theory]
	[InlineData(false, 5, 99, 0)]
	[InlineData(true, 5, 100, 1)]
	[InlineData(false, 0, 99, 0)]
	public void An_exposed_player_is_hit_unless_shielded(bool shield, int barrier, float hp, int effects)
	{
		Load("Level");
		RamboState.hp_raochan = barrier;
		// The RAMBO_NUP state and the "ban" animator flag together put the player in the exposed
		// pose this test needs.
		RamboState.state = RamboState.RAMBO_NUP;
		Get<Animator>("Rambo").SetBool("ban", true);
		Get<TouchScreen>("Rambo").check_shield = shield;
		GameObject bullet = (GameObject)Object.Instantiate(Get<EnemyScrip>("Dich11").bulletthat, Vector3.zero, Quaternion.identity);
		Hit(bullet, "Rambo");
		Assert.Equal(hp, RamboState.hp_rambo);
		Assert.Equal(effects, Count("no_dandich(Clone)"));
		Assert.Null(Find("BulletDichThat(Clone)"));
		Assert.Equal(!shield, Get<CameraControl>("Main Camera").check_rung);
	}

	[Fact]
	public void A_harmless_bullet_never_hurts_the_player()
	{
		Load("Level");
		RamboState.hp_raochan = 0;
		GameObject bullet = (GameObject)Object.Instantiate(Get<EnemyScrip>("Dich11").bulletgia, Vector3.zero, Quaternion.identity);
		Hit(bullet, "Rambo");
		Assert.Equal(100, RamboState.hp_rambo);
		Assert.Null(Find("BulletDichGia(Clone)"));
	}

	/// <summary>
	/// Before the tutorial is done the barrier keeps its 1. Afterwards a hit takes 5 to 4, or 1 to
	/// 0. Reaching 0 removes raochan and its khoiraochan clone and plays otono. The hit sound plays
	/// in all three cases.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 1)]
	[InlineData(1, 5, 4)]
	[InlineData(1, 1, 0)]
	public void The_barrier_wears_down_only_after_the_tutorial_and_goes_at_zero(int tutorialDone, int before, int after)
	{
		RamboState.check_huongdan = tutorialDone;
		Load("Level");
		RamboState.hp_raochan = before;
		GameObject bullet = (GameObject)Object.Instantiate(Get<EnemyScrip>("Dich11").bulletgia, Vector3.zero, Quaternion.identity);
		Hit(bullet, "raochan");
		Assert.Equal(after, RamboState.hp_raochan);
		Assert.Equal(after == 0, Find("raochan") == null);
		Assert.Equal(after == 0, Find("khoiraochan(Clone)") == null);
		Assert.Equal(after == 0, Output.Contains("sound: otono"));
		Assert.Contains("sound: dandichtrungraochan", Output);
	}

	[Fact]
	public void A_bullet_passes_the_barrier_while_the_player_shoots()
	{
		Load("Level");
		// With nemluudan set, a boss bullet reaching raochan is logged as "ignore each other" and
		// stays in the scene.
		Get<Animator>("Rambo").SetBool("nemluudan", true);
		Hit(Engine.Active().First(o => o.name == "BulletBossThat(Clone)"), "raochan");
		Assert.Contains("ignore each other", Output);
		Assert.NotNull(Find("BulletBossThat(Clone)"));
	}

	[Fact]
	public void After_the_last_wave_no_more_come()
	{
		Load("Level");
		GameObject callEnemy = Find("CallEnemy");
		// The first SetNext and GoiQuai pair moves past Wave1. The second pair, with number_enemy
		// at 5, leaves neither wave active and number_enemy unchanged.
		callEnemy.SendMessage("SetNext");
		callEnemy.SendMessage("GoiQuai");
		RamboState.number_enemy = 5;
		callEnemy.SendMessage("SetNext");
		callEnemy.SendMessage("GoiQuai");
		Assert.Null(Find("Wave1"));
		Assert.Null(Find("Wave2"));
		Assert.Equal(5, RamboState.number_enemy);
	}

	[Fact]
	public void An_agent_stops_at_each_waypoint_and_leaves_a_frame_later_only_while_it_may_move()
	{
		Engine.LoadScene("Empty");
		WaypointAgent agent = new GameObject("agent").AddComponent<WaypointAgent>();
		agent.speed = 30;
		agent.waypoints = new[] { new GameObject("a").transform, new GameObject("b").transform };
		agent.waypoints[0].position = new Vector3(0, 0, 1);
		agent.waypoints[1].position = new Vector3(0, 0, 2);
		// The first frame leaves the agent stopped at index 0, and with move false it stays
		// stopped. Once move is true, one frame puts it at waypoint 0's z = 1, moving toward index
		// 1. Two frames later the index wraps back to 0 after the second waypoint.
		Engine.Frame();
		Assert.False(agent.checkMove);
		Assert.Equal(0, agent.currentWaypoint);
		agent.move = false;
		Engine.Frame();
		Assert.False(agent.checkMove);
		agent.move = true;
		Engine.Frame();
		Assert.True(agent.checkMove);
		Assert.Equal(1, agent.currentWaypoint);
		Assert.Equal(1, agent.transform.position.z);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(0, agent.currentWaypoint);
		Assert.True(agent.checkMove);
	}
}
