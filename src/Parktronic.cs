/*
 * Parking aid that shows a sign near the truck's Hook Reciever, turned toward the trailer's hook.
 * Each frame it finds the object tagged Trailer and shows the sign only while that trailer is
 * within distance, behind the truck and not hooked up. Otherwise it removes the sign. When the
 * truck is HookedUp while a sign exists, it destroys the sign and stops updating until Disable
 * resets the state.
 */
using UnityEngine;

public class Parktronic : MonoBehaviour {
	public GameObject sign;
	public float xOffset;
	public float zOffset;
	public bool activated;
	public float distance = 10.0f;
	private GameObject _tempSign;
	private GameObject _truckJack;
	private GameObject _trailerHook;
	private bool _instantiated;
	private GameObject trailerObject;
	private bool _connected;

	private bool _sameDirection;
	
	void Start () {
	
	}
	

	void Update () {
		if(_connected){
			return;			
		}

		if(GameObject.FindGameObjectWithTag("Trailer")){
			
			trailerObject = GameObject.FindGameObjectWithTag("Trailer");
			
			Vector3 carForward = transform.TransformDirection(Vector3.forward);
			Vector3 directionToTarget = trailerObject.transform.position - transform.position;
			
			// The dot product is negative when the trailer lies more than 90 degrees off the
			// truck's forward axis, i.e. behind it, and that is when _sameDirection is set.
			if(Vector3.Dot(carForward.normalized, directionToTarget.normalized) < 0){
				_sameDirection = true;
			}else{
				_sameDirection = false;
			}
			
			if(Vector3.Distance(gameObject.transform.position, trailerObject.transform.position) < distance && !GetComponent<Truck>().HookedUp && _sameDirection){
				activated = true;
			}else{
				activated = false;
			}
			
			if(GetComponent<Truck>().HookedUp && _tempSign != null){
				Destroy(_tempSign);
				_instantiated = false;
				activated = false;
				_connected = true;
				return;
			}
			
			if(activated){
				_trailerHook = trailerObject.transform.GetComponentInChildren<HookStateTransiever>().gameObject;
				if(_trailerHook){
					// The null check catches a sign destroyed in the else branch below, which
					// leaves _instantiated set.
					if(!_instantiated||_tempSign == null){
						
						_tempSign = Instantiate(sign) as GameObject;
						_tempSign.transform.parent = gameObject.transform;
						Vector3 hookPosition = transform.FindChild("Hook Reciever").position;
						_tempSign.transform.position = new Vector3(hookPosition.x + xOffset, hookPosition.y, hookPosition.z + zOffset);
						
						_instantiated = true;
					}
					_tempSign.transform.LookAt(_trailerHook.transform);
				}
			}else if(_instantiated){
				Destroy(_tempSign);
			}
		}

	}
	
	public void Disable(){
		Destroy(_tempSign);
		_tempSign = null;
		_truckJack = null;
		_trailerHook = null;
		_instantiated = false;
		_connected = false;
	}
}
