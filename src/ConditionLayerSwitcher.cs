/*
 * On click, flips each object's active state in mainScreens when the saved share flag is 1,
 * otherwise in elseScreens.
 */
using UnityEngine;

public class ConditionLayerSwitcher : MonoBehaviour {
	public GameObject[] mainScreens;
	public GameObject[] elseScreens;
	// Use this for initialization
	void Start () {
	}

	void OnClick(){
		if(PlayerPrefs.GetInt(GameParameters.SHARE) == 1){
			foreach (GameObject go in mainScreens) {
				go.SetActive(!go.activeSelf);	
			}
		}else{
			foreach (GameObject go in elseScreens) {
				go.SetActive(!go.activeSelf);
			}
		}
	}
	
}
