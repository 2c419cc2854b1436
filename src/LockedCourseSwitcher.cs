using UnityEngine;

public class LockedCourseSwitcher : MonoBehaviour {
	public GameObject locked, unlocked;

	/// <summary>
	/// SHARE 1 swaps locked for unlocked. Otherwise only locked is turned on and unlocked stays as
	/// it was.
	/// </summary>
	void OnEnable(){
		if(PlayerPrefs.GetInt(GameParameters.SHARE) == 1){

			locked.SetActive(false);
			unlocked.SetActive(true);
		}else{
			locked.SetActive(true);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
