/*
 * Holds one car's name, speed, damage and access flags, which the showroom label, bar and button
 * scripts read.
 */
using UnityEngine;

public class CarStats : MonoBehaviour {	

	public string name;
	public float speed;
	public float damage;
	public bool proOnly = false;
	public bool unlockable = false;

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(unlockable){
			// Once this saved preference reads 1, the flag is cleared and stays cleared.
			if(PlayerPrefs.GetInt(Prefs.UNLOCKABLE_TRUCK) == 1){
				unlockable = false;
			}
		}
	}
}
