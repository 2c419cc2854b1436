/*
 * Each frame, sets this progress bar to the selected car's damage divided by maxDamageValue, so
 * damage 30 with a max of 100 gives 0.3.
 */
using UnityEngine;

public class DamageProgressBarBehavior : MonoBehaviour {

	public float maxDamageValue = 0.0f;
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(ShowroomSelector.instance != null){
			float damage = ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().damage;
			GetComponent<UIProgressBar>().value = damage/maxDamageValue;
		}	
	}
}
