using UnityEngine;

public class ChooseButton : MonoBehaviour {

	public ChooseType type;
	public CourseController controller;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Forwards the preset type to the controller assigned in the inspector.
	/// </summary>
	void OnClick()
	{
		Debug.Log ("Desicion choice > " + type.ToString ());
		controller.DesicionChoice(type);
	}
}
