/*
 * Holds string keys that the shown code uses with PlayerPrefs, such as LEVEL and CAR, and two
 * voice-gender values. It also holds two failure phrases for each of five vehicle kinds.
 */
using UnityEngine;

public class Prefs 
{
	public static string LEVEL = "Level";
	public static string COURSE = "Course";
	public static string CAR = "Car";
	public static string UNLOCKABLE_TRUCK = "Unlockable truck";
	public static string TOTAL_SCORE = "Total score";
	public static string VOICE_GENDER = "Voice gender";
	/// <summary>
	/// MALE and FEMALE are stored values, not keys.
	/// </summary>
	public static string MALE = "Male";
	public static string FEMALE = "Female";

	//---Phraases
	public static string Ambulance_FAIL_1 = "There's no one who would need to be hospitalized.";
	public static string Ambulance_FAIL_2 = "Sorry, Doc, it seems far too early for the first aid.";

	/// <summary>
	/// The phrase prefixes match vehicle names, like the "Police" that CourseStatusButton stores
	/// under CAR. Each kind has a _FAIL_1 and a _FAIL_2 line.
	/// </summary>
	public static string Police_FAIL_1 = "Hey, officer, we did not break the law here.";
	public static string Police_FAIL_2 = "I doubt that you can handle it by yourself, officer.";

	public static string Firetruck_FAIL_1 = "Do you see any fire here?";
	public static string Firetruck_FAIL_2 = "Fortunately, there is nothing to extinguish.";

	public static string Bus_FAIL_1 = "Who called a School Bus here?";
	public static string Bus_FAIL_2 = "Is this a joke? The people need help here!";

	public static string Self_FAIL_1 = "And how are you planning to do it?";
	public static string Self_FAIL_2 = "May be it's better to call for a serious backup?";
}
