/*
 * Base for the effects a Weather plays; subclasses override the empty Start, Stop, Update and
 * SetTarget hooks.
 */
using UnityEngine;

[System.Serializable]
public class Effect {

	public float duration;
	public float maxTimeOut;

	public virtual void Start(Transform carrier){
	}
	
	public virtual void Stop(){
	}
	
	public virtual void Update(){
	}
	
	public virtual GameObject SetTarget {
		set {
		}
	}
}
