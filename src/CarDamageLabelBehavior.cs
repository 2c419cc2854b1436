/*
 * Each frame, writes the damage of the showroom's selected car into this object's label text.
 */
using UnityEngine;

public class CarDamageLabelBehavior : MonoBehaviour {

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(ShowroomSelector.instance != null){
			float damage = ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().damage;
			GetComponent<UILabel>().text = damage.ToString();
		}	
	}
}
