/*
 * Caches the stored string in memory; saveValue updates both the cache and PlayerPrefs, while
 * getValue returns null until loadValue or saveValue has run.
 */
using UnityEngine;

/// <summary>
/// A string kept in PlayerPrefs under its key.
/// </summary>
public class StringProfileData
{
	private string key;
	private string value;

	public StringProfileData(string key)
	{
		this.key = key;
	}

	public void saveDefaultValue(string defaultValue)
	{
		saveValue(defaultValue);
	}

	public void loadValue()
	{
		// A key that was never saved loads as an empty string.
		value = PlayerPrefs.GetString(key, string.Empty);
	}

	public void saveValue(string value)
	{
		this.value = value;
		PlayerPrefs.SetString(key, value);
	}

	public string getValue()
	{
		return value;
	}
}
