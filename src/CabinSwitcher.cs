/*
 * Swaps the cabin and body objects on the C key or from a ViewTrigger found by name at Start.
 */
using UnityEngine;

public class CabinSwitcher : MonoBehaviour {
	public GameObject cabin;
	public GameObject body;
	public ViewTrigger viewTrigger;
	void Start () {
		viewTrigger = GameObject.Find("View trigger").GetComponent<ViewTrigger>();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.C)){
			cabin.SetActive(!cabin.activeSelf);
			body.SetActive(!body.activeSelf);
		}
		// A found trigger is applied after the key each frame, so its flag decides the final
		// state.
		if(viewTrigger!=null){
			if(viewTrigger.ViewSwitcher){
				cabin.SetActive(true);
				body.SetActive(false);
			}else{
				cabin.SetActive(false);
				body.SetActive(true);
			}
		}
	}
}
