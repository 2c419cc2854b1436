using UnityEngine;

public class TrailerHooker : MonoBehaviour {

	public HookStateTransiever hookStateTransiever;
	private bool _hookedUp;

	// Use this for initialization
	void Start () {
		// Starts asleep so the trailer stays still until the hook connects.
		rigidbody.Sleep();
	}
	
	// Update is called once per frame
	void Update () {
		if(hookStateTransiever.Connected&&!_hookedUp){
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
			_hookedUp = true;
		}
	}
}
