/*
 * Each frame, shows either the car-name title or the pro title, depending on whether the selected
 * showroom car is pro-only.
 */
using UnityEngine;

public class CarTitleBehavior : MonoBehaviour {

	public GameObject nameTitle;
	public GameObject proTitle;
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(ShowroomSelector.instance != null){
			if(ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().proOnly){
				nameTitle.SetActive(false);
				proTitle.SetActive(true);
				// The name label text is still set here even though the name title was just
				// hidden.
				nameTitle.GetComponent<UILabel>().text = "Pro Version Only";
			}else{
				nameTitle.SetActive(true);
				proTitle.SetActive(false);
				string carName = ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().name;
				nameTitle.GetComponent<UILabel>().text = carName;
			}
		}
	}
}
