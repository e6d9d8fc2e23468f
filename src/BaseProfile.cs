/*
 * Keeps a first-launch flag in PlayerPrefs and declares the save-defaults and load pair that each
 * stored profile implements.
 */
using UnityEngine;

public abstract class BaseProfile {
	public static string FIRST_PLAY = "IsFirstPlay";

	public static bool isFirstTime()
	{
		// A missing key reads as 1, so a fresh install counts as first play.
		int isFirst = PlayerPrefs.GetInt(FIRST_PLAY, 1);
		if(isFirst == 1) return true;
		return false;
	}

	public static void saveFirstTime(bool isFirstTime)
	{
		if(isFirstTime)
		{
			PlayerPrefs.SetInt(FIRST_PLAY, 1);
		}
		else
		{
			PlayerPrefs.SetInt(FIRST_PLAY, 0);
		}
	}

	public abstract void saveDefaultValue();

	public abstract void load();
}
