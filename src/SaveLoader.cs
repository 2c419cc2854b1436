using UnityEngine;

/// <summary>
/// Course progress in PlayerPrefs, one key per course built from Prefs.COURSE and the id. A course
/// never saved reads 0.
/// </summary>
public static class SaveLoader
{
	public static void SaveCourseStatus(int course, CourseStatus status)
	{
		PlayerPrefs.SetInt(StatusKey(course), (int)status);
	}

	public static CourseStatus LoadCourseStatus(int course)
	{
		return (CourseStatus)PlayerPrefs.GetInt(StatusKey(course));
	}

	public static void SaveCoursePoints(int course, int points)
	{
		PlayerPrefs.SetInt(StatusKey(course) + "_points", points);
	}

	static string StatusKey(int course)
	{
		return Prefs.COURSE + "_" + course;
	}
}
