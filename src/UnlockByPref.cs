/*
 * Locks this object's UIButton until the integer preference prefKey reaches minUnlockValue, and
 * shows showWhenLocked or showWhenUnlocked to match. With minUnlockValue 3, a stored 2 locks and a
 * stored 3 unlocks; a missing preference reads as 0.
 */
using UnityEngine;

public class UnlockByPref : MonoBehaviour {
	public PlayerPrefsExt.PrefKeys prefKey;
	public int minUnlockValue;
	public GameObject[] showWhenLocked;
	public GameObject[] showWhenUnlocked;
	
	public bool locked { get; private set; }
	
	void OnEnable () {
		// Subscribed only while enabled; each enable refreshes the state, and later changes arrive
		// through the event.
		PlayerPrefsExt.onPrefChanged += HandleonPrefChanged;
		UpdateState();
	}
	
	void OnDisable () {
		PlayerPrefsExt.onPrefChanged -= HandleonPrefChanged;
	}

	void HandleonPrefChanged (PlayerPrefsExt.PrefKeys key, string newValue)
	{
		if (key == prefKey) UpdateState();
	}
	
	private void UpdateState () {
		var curValue = PlayerPrefsExt.GetInt(prefKey, 0);
		// Requires a UIButton on the same object.
		var button = GetComponent<UIButton> ();
		
		locked = curValue < minUnlockValue;
		button.isEnabled = !locked;
		
		foreach (var x in showWhenLocked) {
			x.SetActive(locked);
		}
		
		foreach (var x in showWhenUnlocked) {
			x.SetActive(!locked);
		}
	}
}
