using UnityEngine;

public class CourseStateController : MonoBehaviour {
	public static CourseStateController instance;
	public CourseStatusButton[] courseButtons;

	AndroidJavaObject _leadbolt;

	bool proVersion = true;
	// Use this for initialization
	void Start () {
		// instance is set in Start, so readers such as ProMonitorPosition see null until then.
		instance = this;

		// Each time this screen starts, a mission-end ad is requested.
		AdManager.ShowMissionEndAd ();
	
	}

	void OnEnable(){

		for (int i = 0; i < courseButtons.Length; i++) {
			// Each button names its own course.
			int course = courseButtons[i].course;

			//---unlock first and second campaign for new game
			if(PlayerPrefs.GetInt(GameParameters.FIRSTRUN) == 0){
				if(courseButtons[i].course == 1){
					SaveLoader.SaveCourseStatus(1, CourseStatus.available);
					SaveLoader.SaveCourseStatus(11, CourseStatus.available);
					courseButtons[i].status = CourseStatus.available;
				}
			}


			CourseStatus savedStatus = SaveLoader.LoadCourseStatus(course);
		
			// A complete course whose successor is saved as locked or 0 reopens that successor.
			if(savedStatus == CourseStatus.complete){//---after lock/unlock or upgrade application level may 'fall down', and need to be unlocked one more time
				if(CourseStatus.locked == SaveLoader.LoadCourseStatus(course + 1) || SaveLoader.LoadCourseStatus(course + 1) == CourseStatus.unknown){
					SaveLoader.SaveCourseStatus(course + 1, CourseStatus.available);
				}
			}
			courseButtons[i].status = savedStatus;
		}
	}

	public bool IsPro{
		get{ return proVersion;}
	}

}
