/*
 * Writes the achievement flags and the five weapons' bullet totals from the static game state into
 * PlayerPrefs, one int key each, then calls PlayerPrefs.Save to flush them to disk.
 */
using UnityEngine;

/// <summary>
/// Saves the player's progress to PlayerPrefs.
/// </summary>
public class LoadInfo
{
	public static void saveAchievement()
	{
		// Keys run from stateachievement0 to stateachievement36, one per slot of the 37-slot
		// array.
		for (int i = 0; i < AchievementState.achievement.Length; i++)
		{
			PlayerPrefs.SetInt("stateachievement" + i, AchievementState.achievement[i]);
		}
		PlayerPrefs.Save();
	}

	public static void SaveBullet()
	{
		PlayerPrefs.SetInt("total_bullet_sungluc", RamboState.total_bullet_sungluc);
		PlayerPrefs.SetInt("total_bullet_sungshotgun", RamboState.total_bullet_sungshotgun);
		PlayerPrefs.SetInt("total_bullet_sungngam", RamboState.total_bullet_sungngam);
		PlayerPrefs.SetInt("total_bullet_sung_tenlua", RamboState.total_bullet_sung_tenlua);
		PlayerPrefs.SetInt("total_bullet_sungtia", RamboState.total_bullet_sungtia);
		PlayerPrefs.Save();
	}
}
