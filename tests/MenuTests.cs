/*
 * Checks the Mode scene's buttons and the escape key, which ChooseMap icon hides for which slot of
 * the current mode's level array, and the Level scene for a player who has finished the tutorial.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The mode menu's branches, the map icons' slots and a returning player's level.
/// </summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void The_mode_is_set_without_an_analytics_instance()
	{
		Load("Mode");
		// The GoogleAnalytics object is destroyed and a frame run before the click. The mode is
		// still set to 2, and nothing about analytics is logged.
		Object.Destroy(Find("GoogleAnalytics"));
		Engine.Frame();
		Click("Bt_normal");
		Assert.Equal(2, RamboState.mode);
		Assert.DoesNotContain("GoogleAnalytics", Output);
	}

	[Fact]
	public void Back_and_escape_return_to_the_menu_and_keep_the_mode()
	{
		Load("Mode");
		Click("Bt_back");
		Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Load("Mode");
		// Escape is simulated through Engine.keyDown. Neither exit changes the mode from 1.
		Engine.keyDown = KeyCode.Escape;
		Run(1);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, RamboState.mode);
	}

	/// <summary>
	/// Every case fits slot = 10 × continue state + icon − 1. For example, continue state 1 with
	/// icon "5" gives 14.
	/// </summary>
	[Theory]
	[InlineData(1, 2, "3", 22)]
	[InlineData(2, 4, "1", 40)]
	[InlineData(3, 0, "10", 9)]
	[InlineData(3, 1, "5", 14)]
	public void An_icon_reads_its_slot_for_the_mode_and_continue_state(int mode, int continueState, string icon, int slot)
	{
		RamboState.mode = mode;
		RamboState.state_continue = continueState;
		Load("ChooseMap");
		Assert.NotNull(Find(icon));
		(mode == 1 ? RamboState.state_level1 : mode == 2 ? RamboState.state_level2 : RamboState.state_level3)[slot] = 1;
		Engine.Frame();
		Assert.Null(Find(icon));
		Assert.Equal(9, Engine.Active().Count - 1);
	}

	[Fact]
	public void A_returning_player_gets_no_tutorial_and_keeps_the_mission_icons()
	{
		// With check_huongdan at 1, four seconds into the level the tutorial object is absent and
		// both mission objects remain.
		RamboState.check_huongdan = 1;
		Load("Level");
		Run(4);
		Assert.Null(Find("Tutorial"));
		Assert.NotNull(Find("IconMission"));
		Assert.NotNull(Find("MissionNumber"));
	}
}
