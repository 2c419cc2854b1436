using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component has no runtime effect.
/// </summary>
public class ContentUnlocker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
