using UnityEngine;

public class ProMonitorPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The anchor x offset is -0.5 for pro and -0.8 otherwise. It stays untouched while no
		// CourseStateController exists.
		if(CourseStateController.instance){
			if(CourseStateController.instance.IsPro){
				GetComponent<UIAnchor>().relativeOffset.x = -0.5f;
			}else{
				GetComponent<UIAnchor>().relativeOffset.x = -0.8f;
			}
		}
	}
}
