/*
 * Works out what the next-course button loads. For course ids 8 and 18 it targets scene 0 with no
 * document. Otherwise it fetches the next course's document and targets scene 1 up to id 8 and
 * scene 2 above that. OnEnable and Update both compute this, and Update keeps retrying while no
 * document is set.
 */
using UnityEngine;
using System.Collections;

public class NextCourse : MonoBehaviour {
	int level;
	TextAsset courseDocument;

	void OnEnable(){
		if(CourseController.instance){
			if(CourseController.instance.CourseId == 8 || CourseController.instance.CourseId == 18){
				level = 0;
			}else{
				courseDocument = CourseController.instance.GetCourseByID(CourseController.instance.CourseId + 1);
				// For example, id 5 loads course 6 in scene 1, while id 12 loads course 13 in
				// scene 2.
				if(CourseController.instance.CourseId <= 8){
					level = 1;
				}else {
					level = 2;
				}
			}
		}
	}

	/// <summary>
	/// Ids 8 and 18 skip saving a document and the loading screen, and just load scene 0.
	/// </summary>
	void OnClick(){
		if(CourseController.instance.CourseId == 8 || CourseController.instance.CourseId == 18)
			{
			StartCoroutine (RestartAfterTime ());
		}else{
			// Writing the name under Prefs.LEVEL comes before the scene load, so the next scene
			// can read it.
			PlayerPrefs.SetString(Prefs.LEVEL, courseDocument.name);
			
			UIController.instance.ShowLoading ();
			StartCoroutine (RestartAfterTime ());
		}
	}
	
	IEnumerator RestartAfterTime ()
	{
		yield return new WaitForSeconds (0f);
		
		Application.LoadLevel (level);
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(CourseController.instance && !courseDocument){
			if(CourseController.instance.CourseId == 8 || CourseController.instance.CourseId == 18){
				level = 0;
			}else{
				courseDocument = CourseController.instance.GetCourseByID(CourseController.instance.CourseId + 1);
				if(CourseController.instance.CourseId <= 8){
					level = 1;
				}else {
					level = 2;
				}
			}
		}
	}
}
