/*
 * Each frame, writes the selected showroom car's speed, followed by " km/h", into this object's
 * label.
 */
using UnityEngine;

public class CarSpeedLabelBehavior : MonoBehaviour {

	/// <summary>
	/// Update the script.
	/// </summary>
	void Update () {
		if(ShowroomSelector.instance != null){
			float speed = ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().speed;
			GetComponent<UILabel>().text = speed.ToString() +" km/h";
		}	
	}
}
