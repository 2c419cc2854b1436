/*
 * Shows a course button's state by spawning a copy of one of three state prefabs, chosen from the
 * status saved through SaveLoader. OnEnable picks the status and SetCurrentState destroys any
 * previous copy, parents the new one under this object and hands level, loadingScreen and
 * courseDocument to its LevelLoader when it has one.
 */
using UnityEngine;

public class CourseStatusButton : MonoBehaviour {
	public int course;
	public TextAsset courseDocument;
	public int level;

	public CourseStatus status;

	public GameObject availableState, completeState, lockedState;
	public GameObject loadingScreen;

	GameObject _currentState;

	void OnEnable(){
		// Courses 1 and 11 are shown as available even when saved as locked or unknown; only the
		// displayed status changes, nothing is saved here.
		if((course == 1 || course == 11) &&
		   (SaveLoader.LoadCourseStatus(course) == CourseStatus.locked || SaveLoader.LoadCourseStatus(course) == CourseStatus.unknown)){
			status = CourseStatus.available;
		}else{
			status = SaveLoader.LoadCourseStatus(course);
		}

		switch (status) {
		case CourseStatus.available:
			SetCurrentState(availableState);
			break;
		case CourseStatus.complete:
			SetCurrentState(completeState);
			break;
		// Unknown means no status was saved, and it is drawn like locked.
		case CourseStatus.unknown:
		case CourseStatus.locked:
			SetCurrentState(lockedState);
			break;
		}
	}

	void SetCurrentState(GameObject state)
	{
		if(_currentState != null)
			Destroy (_currentState);
		_currentState = (GameObject)Instantiate (state);
		_currentState.transform.parent = transform;
		_currentState.transform.localScale = new Vector3 (1,1,1);
			_currentState.GetComponent<UIAnchor>().container = gameObject;
	
		if(_currentState.GetComponent<LevelLoader>()){
			_currentState.GetComponent<LevelLoader>().level = level;
			_currentState.GetComponent<LevelLoader>().loadingScreen = loadingScreen;
			_currentState.GetComponent<LevelLoader>().courseDocument = courseDocument;
		}
		// Every state change also stores "Police" under Prefs.CAR.
		PlayerPrefs.SetString (Prefs.CAR, "Police");	
		_currentState.transform.rotation = Quaternion.identity;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
