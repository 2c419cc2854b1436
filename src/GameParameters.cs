/// <summary>
/// Holds the PlayerPrefs key strings used by the settings scripts; a setting must be written and
/// read under the same key.
/// </summary>
public class GameParameters
{
	public static string FIRSTRUN = "FirstRun";
	public static string SENSIVITY = "Accelerometer sensivity";
	public static string MUSIC = "Music";
	public static string SOUNDS = "Sounds";
	public static string ACCEL = "Accelerometer";
	public static string BUTTONS = "ButtonsLeftRight";
	public static string VIRTUALINPUT = "VirtualInput";
	public static string SHARE = "Share on Facebook";
	
	
}
