using UnityEngine;

public class ProMonitor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start runs only on active objects, so this leaves the object as it already is.
		gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
