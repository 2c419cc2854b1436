using UnityEngine;

public class OpenFacebook : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Opens the page outside the app, in the device's browser or handler.
	/// </summary>
	void OnClick()
	{
		Application.OpenURL ("https://www.facebook.com/pages/Example-Game-Page/0000000000000000");
	}
}
