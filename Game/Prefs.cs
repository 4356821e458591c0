using UnityEngine;

/// <summary>
/// The game's saved settings, kept in PlayerPrefs. A bool is stored as the int 1 (true) or 0,
/// so the sound checkboxes, which write PlayerPrefs ints directly, read back the same.
/// </summary>
public class Prefs
{
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>
	/// Writes the settings to disk.
	/// </summary>
	public static void Synchronize()
	{
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Called after sign-in to bring the saved settings up to date. Every Get above reads
	/// PlayerPrefs directly, so there is nothing held here to reload; pending writes are saved.
	/// </summary>
	public static void Load()
	{
		PlayerPrefs.Save();
	}
}
