using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The integer prefs of Prefs, read under the same key strings. LoadPrefs reads them from
/// PlayerPrefs and raises onPrefChanged for each value that changed.
/// </summary>
public static class PlayerPrefsExt
{
	public enum PrefKeys
	{
		UNLOCKABLE_TRUCK,
		TOTAL_SCORE
	}

	public delegate void PrefChanged(PrefKeys key, string newValue);
	public static event PrefChanged onPrefChanged;

	private static Dictionary<PrefKeys, int> _values = new Dictionary<PrefKeys, int>();

	public static void LoadPrefs()
	{
		foreach (PrefKeys key in System.Enum.GetValues(typeof(PrefKeys)))
		{
			int value = PlayerPrefs.GetInt(KeyString(key));
			int old;
			if (_values.TryGetValue(key, out old) && old == value) continue;
			_values[key] = value;
			if (onPrefChanged != null) onPrefChanged(key, value.ToString());
		}
	}

	public static int GetInt(PrefKeys key, int defaultValue)
	{
		int value;
		return _values.TryGetValue(key, out value) ? value : defaultValue;
	}

	private static string KeyString(PrefKeys key)
	{
		return key == PrefKeys.UNLOCKABLE_TRUCK ? Prefs.UNLOCKABLE_TRUCK : Prefs.TOTAL_SCORE;
	}
}
