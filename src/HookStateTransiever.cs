/*
 * Trigger box that latches the truck: when the truck's collider center lies inside the box at 10
 * km/h or less, it stores the truck as Reciever, calls CatchCargo unless the truck's rigidbody is
 * kinematic, and raises Connected, which Trailer and TruckHooker poll.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class HookStateTransiever : MonoBehaviour {

	private GameObject _carrier;
	private GameObject _reciever;
	private bool _connected;



	void OnTriggerStay(Collider collider){
		// A hook stays connected while its receiver exists; once that is destroyed, it can catch
		// the next one.
		if(_connected&&_reciever!=null){
			return;
		}
		if(collider.gameObject.GetComponent<Truck>()&&Truck.instance!=null){

			float velo = Mathf.Abs(Truck.instance.gameObject.GetComponent<Drivetrain>().velo);
			// Drivetrain.velo is scaled from m/s to km/h: 2.5 gives 9, which passes the 10 limit.
			velo *= 3.6f;
			Bounds boxBounds = this.collider.bounds;

			if(boxBounds.Contains(Truck.instance.collider.bounds.center)&&velo <= 10.0f){
				_reciever = Truck.instance.gameObject;
				if(!_reciever.rigidbody.isKinematic){
					Truck.instance.CatchCargo();
					_connected = true;
				}
			}
		}
	}
	
	
	void OnTriggerExit(Collider collider){
		if(collider.gameObject.GetComponent<HookStateTransiever>()){
			_connected = false;
		}
	}
	
	public bool Connected{
		get{
			return _connected;
		}
	}
	
	
	public GameObject Carrier{
		get{
			return _carrier;
		}
		set{
			_carrier = value;
		}
	}
	
	
	public GameObject Reciever{
		get{
			return _reciever;
		}
		set{
			_reciever = value;
		}
	}
}
