/*
 * Drives GameOver_Control in the Level scene by setting RamboState before or after Load and
 * clicking its buttons. Results are read from RamboState, PlayerPrefs, Time.timeScale and the star
 * and offer objects. formatString is called on a bare component added to a new GameObject.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// GameOver_Control: stars, bullet prices, the bullets returned to their store, pause and formatString.
/// </summary>
public class ResultScreenTests : SceneTest
{
	/// <summary>
	/// Level 4 uses index 3 and the key "statelevel" + mode + "3". For example, saved 3 with 2
	/// stars keeps 3 and writes nothing (-1), while saved 1 with 2 stars writes 2.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 3, 3, 3)]
	[InlineData(2, 3, 2, 3, -1)]
	[InlineData(3, 1, 2, 2, 2)]
	[InlineData(1, 2, 1, 2, -1)]
	[InlineData(2, 0, 1, 1, 1)]
	public void Three_stars_are_always_written_and_fewer_only_raise_the_saved_value(int mode, int saved, int stars, int kept, int written)
	{
		RamboState.mode = mode;
		RamboState.level = 4;
		int[] levels = mode == 1 ? RamboState.state_level1 : mode == 2 ? RamboState.state_level2 : RamboState.state_level3;
		levels[3] = saved;
		Load("Level");
		RamboState.number_start = stars;
		RamboState.Game_state = RamboState.GAME_COMPLETE;
		Run(0.1f);
		Assert.Equal(kept, levels[3]);
		Assert.Equal(written, PlayerPrefs.GetInt("statelevel" + mode + "3", -1));
		Assert.Equal(stars == 3, Find("Star3") != null);
		Assert.Equal(stars >= 2, Find("Star2") != null);
	}

	/// <summary>
	/// Money is set to the price plus 7, so a correct charge leaves exactly 7. The closed offer,
	/// the bullet amount and a time scale of 1 are checked as well.
	/// </summary>
	[Theory]
	[InlineData(2, 500, 100)]
	[InlineData(6, 1000, 100)]
	[InlineData(24, 1000, 50)]
	[InlineData(32, 1000, 100)]
	[InlineData(10, 500, 50)]
	public void Bullets_cost_and_give_by_weapon(int gun, int price, int amount)
	{
		RamboState.state_sung = gun;
		RamboState.dola = price + 7;
		Load("Level");
		Click("Bt_yesbullet");
		Assert.Equal(7, RamboState.dola);
		Assert.Equal(amount, Get<TouchScreen>("Rambo").total_bullet);
		Assert.Null(Find("BuyBullet"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Too_little_money_freezes_time_on_the_purchase_offer()
	{
		// Weapon 29 with 999 money is short of its price. Nothing is spent, time stops at 0 and
		// the in-app offer tween plays.
		RamboState.state_sung = 29;
		RamboState.dola = 999;
		Load("Level");
		Click("Bt_yesbullet");
		Assert.Equal(999, RamboState.dola);
		Assert.Equal(0, Get<TouchScreen>("Rambo").total_bullet);
		Assert.Equal(0, Time.timeScale);
		Assert.True(RamboState.check_iab);
		Assert.True(Get<dfTweenVector3>("IAB_dola").IsPlaying);
		Assert.Null(Find("BuyBullet"));
	}

	[Theory]
	[InlineData(1, "total_bullet_sungluc")]
	[InlineData(4, "total_bullet_sungshotgun")]
	[InlineData(25, "total_bullet_sungngam")]
	[InlineData(29, "total_bullet_sung_tenlua")]
	[InlineData(32, "total_bullet_sungtia")]
	public void Restart_returns_the_bullets_to_the_weapons_store_and_saves_health(int gun, string store)
	{
		RamboState.state_sung = gun;
		RamboState.hp_rambo = 80;
		AchievementState.achievement[5] = 1;
		Load("Level");
		// The 42 bullets go to the weapon's key in PlayerPrefs and to the RamboState static field
		// of the same name, read by reflection. The saved health is 80 − 30 = 50.
		Get<TouchScreen>("Rambo").total_bullet = 42;
		Get<Clothers>("Rambo").min_hprambo = 30;
		Click("Bt_restart");
		Assert.Equal(42, PlayerPrefs.GetInt(store));
		Assert.Equal(42, (int)typeof(RamboState).GetField(store).GetValue(null));
		Assert.Equal(50, PlayerPrefs.GetFloat("hp"));
		Assert.Equal(1, PlayerPrefs.GetInt("stateachievement5"));
		Run(1);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void Health_at_or_below_the_outfit_bonus_is_not_saved()
	{
		// Health equal to min_hprambo resets HP_RAMBO to 100 and writes no "hp" key.
		RamboState.hp_rambo = 30;
		Load("Level");
		Get<Clothers>("Rambo").min_hprambo = 30;
		Click("Bt_menu_pause");
		Assert.Equal(100, RamboState.HP_RAMBO);
		Assert.Equal(-1, PlayerPrefs.GetFloat("hp", -1));
	}

	[Fact]
	public void Continue_from_pause_resumes_play_and_asks_for_an_interstitial()
	{
		Load("Level");
		// Continue restores the time scale and the camera's audio, sets the play state, requests
		// an AdMob interstitial and plays the click sound.
		Time.timeScale = 0;
		Get<AudioSource>("Main Camera").enabled = false;
		Click("Bt_Continue_pause");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(RamboState.GAME_PLAY, RamboState.Game_state);
		Assert.True(Get<AudioSource>("Main Camera").enabled);
		Assert.Contains("AdMob: interstitial requested", Output);
		Assert.Contains("sound: click", Output);
	}

	/// <summary>
	/// Digits are grouped in threes from the right with commas; numbers under 1000 are left
	/// ungrouped.
	/// </summary>
	[Theory]
	[InlineData(0, "0")]
	[InlineData(123, "123")]
	[InlineData(1234, "1,234")]
	[InlineData(123456, "123,456")]
	[InlineData(1234567, "1,234,567")]
	[InlineData(-123, "-,123")]
	public void FormatString_groups_digits_by_three(int number, string text)
	{
		Assert.Equal(text, new GameObject("result").AddComponent<GameOver_Control>().formatString(number));
	}
}
