/*
 * Groups visual and sound effects. Play starts each one under this transform, Stop ends them,
 * FixedUpdate ticks them every physics step, and SetTarget reaches only the visual ones.
 */
using UnityEngine;

public class Weather : MonoBehaviour {

	public WeatherType type;
	public VisualEffect[] visualEffects;
	public SoundEffect[] soundEffects;

	void Start () {
		
	}
	
	public void Play(){
		foreach(Effect visEffect in visualEffects){
			visEffect.Start(transform);
		}
		foreach(Effect soEffect in soundEffects){
			soEffect.Start(transform);
		}
	}
	
	public void Stop(){
		foreach(Effect visEffect in visualEffects){
			visEffect.Stop();
		}
		foreach(Effect soEffect in soundEffects){
			soEffect.Stop();
		}
	}
	
	void FixedUpdate () {
		foreach(Effect visEffect in visualEffects){
			visEffect.Update();
		}
		foreach(Effect soEffect in soundEffects){
			soEffect.Update();
		}
	}
	
	/// <summary>
	/// Must follow Play, since each VisualEffect forwards to the instance it created in Start.
	/// </summary>
	public GameObject SetTarget {
		set {
			foreach(VisualEffect visEffect in visualEffects){
				visEffect.SetTarget = value;
			}
		}
	}
}
