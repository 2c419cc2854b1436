using UnityEngine;

public class DamageListener : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
		if(Truck.instance != null){
			// HP is scaled to percent, then back to 0 to 1. For example, 30 of 120 gives 25, so
			// the slider shows 0.25.
			float value = (Truck.instance.HitPoints / Truck.instance.maxHitPoints) * 100;
			GetComponent<UISlider>().value = value/100;
		}
	}
}
