/*
 * Registers itself as Carrier of its child hook. The first time the hook reports Connected, it
 * faces the receiver and makes its rigidbody dynamic with gravity.
 */
using UnityEngine;

public class Trailer : MonoBehaviour {
	private HookStateTransiever _hookPlug;
	private bool _hookedUp;
	
	void Start(){
		_hookPlug = GetComponentInChildren<HookStateTransiever>();
		if(_hookPlug!=null){
			_hookPlug.Carrier = gameObject;
		}
	}
	
	void Update(){
		if(_hookPlug!=null){
			if(!_hookedUp){
				if(_hookPlug.Connected){
					CatchTruck();
				}
			}
		}
	}
	
	private void CatchTruck(){
		transform.LookAt(_hookPlug.Reciever.transform);
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		_hookedUp = true;
	}
	
	/// <summary>
	/// Reverses CatchTruck and stops every wheel listed in Axles; clearing _hookedUp lets Update
	/// catch again while the hook stays Connected.
	/// </summary>
	private void Detach(){
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
		foreach(Wheel wheel in GetComponent<Axles>().allWheels){
			wheel.angularVelocity = 0f;
		}
		_hookedUp = false;
	}


}
