/*
 * Once the hook reports Connected, adds a CharacterJoint here, makes the hook's Carrier rigidbody
 * dynamic with gravity, and links it to the joint, a single time.
 */
using UnityEngine;

public class TruckHooker : MonoBehaviour {

	public HookStateTransiever hookStateTransiever;
	private bool _hookedUp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(hookStateTransiever.Connected&&!_hookedUp){
			gameObject.AddComponent<CharacterJoint>();
			hookStateTransiever.Carrier.rigidbody.isKinematic = false;
			hookStateTransiever.Carrier.rigidbody.useGravity = true;
			GetComponent<CharacterJoint>().connectedBody = hookStateTransiever.Carrier.rigidbody;
			_hookedUp = true;
		}
	}
}
