/*
 * Shows the latest text for each category on a child UILabel; the static Log calls write into the
 * single registered instance. Awake sets up that instance. Until it runs, or if setup fails, Log
 * does nothing.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Lines passed to Log() are shown onscreen, one line per category.
/// </summary>
[RequireComponent(typeof(UIRoot))]
public class DebugHUD : MonoBehaviour
{
	private UILabel _output;
	private static DebugHUD _instance;
	public bool silent = false;
	private Hashtable _debugCategories;
	public bool showFps = true;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
		_output = GetComponentInChildren<UILabel>();
		if (silent) {
			Destroy (gameObject);
			return;
		}
		
		if (showFps)
			gameObject.AddComponent(typeof(HUDFPS));
		
		if (_output == null)
		{
			Debug.LogError("DebugHUD > GuiText component not found");
			gameObject.SetActive(false);
			return;
		}
		_instance = this;
		_debugCategories = new Hashtable();
		_output.text = string.Empty;
	}

	public static void Log(string text)
	{
		if (_instance == null) return;
		Log("general", text);
	}

	public static void Log(string category, string text)
	{
		if (_instance == null) return;
		// A repeated category replaces its old line. The whole label is then rebuilt in the
		// Hashtable's unspecified order, so logging FPS and general gives two lines.
		_instance._debugCategories[category] = text;
		string s = string.Empty;
		foreach (string line in _instance._debugCategories.Values) s += line + "\n";

		_instance._output.text = s;
	}
}
