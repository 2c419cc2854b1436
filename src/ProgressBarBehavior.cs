/*
 * Each frame, sets this progress bar to the selected car's speed divided by maxSpeedValue, so
 * speed 120 with a max of 200 gives 0.6.
 */
using UnityEngine;

public class ProgressBarBehavior : MonoBehaviour {

	public float maxSpeedValue = 0.0f;
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(ShowroomSelector.instance != null){
			float speed = ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().speed;
			GetComponent<UIProgressBar>().value = speed/maxSpeedValue;
		}	
	}
}
