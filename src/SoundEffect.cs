/*
 * Plays the clip through an AudioSource on a new child object of the carrier, looping when
 * duration is 0, and destroys that object on Stop.
 */
using UnityEngine;

[System.Serializable]
public class SoundEffect : Effect {

	public AudioClip effect;
	public float volume;

	private GameObject _effectObject;
	private AudioSource _effectPlayer;

	
	public override void Start(Transform carrier){	
		_effectObject = new GameObject("WeatherSound");
		_effectObject.transform.parent = carrier;
		_effectObject.AddComponent<AudioSource>();
		_effectPlayer = _effectObject.GetComponent<AudioSource>();
		_effectPlayer.clip = effect;
		_effectPlayer.volume = volume;
		
		if(duration == 0.0f){
			_effectPlayer.loop = true;
		}
		
		_effectPlayer.Play();
	}
	
	/// <summary>
	/// Requires that Start ran first; before that, _effectPlayer is null.
	/// </summary>
	public override void Stop(){
		_effectPlayer.Stop();
		Object.Destroy(_effectObject);
	}
	
	/// <summary>
	/// This property hides Effect.SetTarget instead of overriding it, so a call through an Effect
	/// reference runs the base setter.
	/// </summary>
	public GameObject SetTarget {
		set {
		}
	}
}
