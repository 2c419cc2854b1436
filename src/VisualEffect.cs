/*
 * Instantiates the effect prefab under the carrier on Start and destroys it on Stop. SetTarget
 * forwards to the instance's PrecipitationBehavior, so it needs Start to have run.
 */
using UnityEngine;

[System.Serializable]
public class VisualEffect : Effect {

	public GameObject effect;

	private GameObject _effectObject;

	public override void Start(Transform carrier){	
		_effectObject = Object.Instantiate(effect) as GameObject;
		_effectObject.transform.parent = carrier;
	}
	
	public override void Stop(){
		Object.Destroy(_effectObject);
	}
	
	public override GameObject SetTarget {
		set {
			_effectObject.GetComponent<PrecipitationBehavior>().SetTarget = value;
		}
	}
}
