using UnityEngine;

/// <summary>
/// A bool kept in PlayerPrefs under its key, as 1 or 0.
/// </summary>
public class BoolProfileData
{
	private string key;
	private bool value;

	public BoolProfileData(string key)
	{
		this.key = key;
	}

	public void saveDefaultValue(bool defaultValue)
	{
		saveValue(defaultValue);
	}

	public void loadValue()
	{
		value = PlayerPrefs.GetInt(key, 0) == 1;
	}

	public void saveValue(bool value)
	{
		this.value = value;
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public bool getValue()
	{
		return value;
	}
}
