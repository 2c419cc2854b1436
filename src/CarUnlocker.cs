using UnityEngine;

public class CarUnlocker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Clears proOnly on the showroom's selected car; does nothing when no ShowroomSelector exists.
	/// </summary>
	void OnClick(){
		if (ShowroomSelector.instance != null)
			ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats> ().proOnly = false;
	}

}
