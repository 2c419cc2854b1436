using UnityEngine;

public class PauseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// GameController.instance must exist when clicked; the pause logic lives there.
	/// </summary>
	void OnClick(){
		GameController.instance.Pause ();
	}
}
