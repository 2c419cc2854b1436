using UnityEngine;

public class SelectShowObject : MonoBehaviour {
	public ShowroomSelector collection;
	public bool previous = false;
    
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Update the script.
	/// </summary>
	void Update () {
	
	}

	/// <summary>
	/// Raises the click event.
	/// </summary>
	void OnClick(){			
		// When previous is true, this calls FocusNext(false), which moves the index back and wraps
		// to the last car.
		collection.FocusNext(!previous);
	}
}
