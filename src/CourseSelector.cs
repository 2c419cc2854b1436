/*
 * On click, stores the course asset's name under Prefs.LEVEL, hides the selector and loads scene
 * level.
 */
using UnityEngine;

public class CourseSelector : MonoBehaviour {
	public GameObject selectorScreen;
	public TextAsset course;
	public int level;

	void OnClick()
	{
		PlayerPrefs.SetString (Prefs.LEVEL, course.name);
		selectorScreen.SetActive (false);
		Application.LoadLevel (level);
	}
}
