using UnityEngine;

public class GasButton : MonoBehaviour {
	MobileControllerAdapter _truckController;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The truck may spawn after this button, so the adapter is looked up each frame until it
		// is found.
		if(Truck.instance != null && _truckController == null){
			_truckController = Truck.instance.gameObject.GetComponent<MobileControllerAdapter>();
		}
	}

	/// <summary>
	/// NGUI calls this on both press and release. isDown is ignored, so both call SetThrottle.
	/// </summary>
	void OnPress(bool isDown){
		_truckController.SetThrottle ();
	}
}
