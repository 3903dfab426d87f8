using UnityEngine;

/// <summary>
/// The saved options (ServerUrl, AssetVersion, LoginId, ...), kept in PlayerPrefs under their key.
/// A bool is saved as the int 1 or 0; a missing key reads as 0, false or the empty string.
/// </summary>
public class Option
{
	public string GetValueString(string key)
	{
		return PlayerPrefs.GetString(key, string.Empty);
	}

	public int GetValueInt(string key)
	{
		return PlayerPrefs.GetInt(key, 0);
	}

	public bool GetValueBool(string key)
	{
		return PlayerPrefs.GetInt(key, 0) != 0;
	}

	public void SetValue(string key, string value)
	{
		PlayerPrefs.SetString(key, value ?? string.Empty);
		PlayerPrefs.Save();
	}

	public void SetValue(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}

	public void SetValue(string key, bool value)
	{
		SetValue(key, value ? 1 : 0);
	}
}
