/*
 * Each frame, disables this play button and its first child sprite when the selected car is
 * pro-only and shows the pro button instead, or re-enables them otherwise; clicking it turns the
 * main camera.
 */
using UnityEngine;

public class PlayButtonBehavior : MonoBehaviour {

	public float rotation;
	public GameObject proButton;
	public GameObject contentUnlockButton;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
	
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(ShowroomSelector.instance != null){
			if(ShowroomSelector.instance.GetSelectedObject.GetComponent<CarStats>().proOnly){
				GetComponent<UIImageButton>().isEnabled = false;	
				transform.GetChild(0).GetComponent<UISprite>().enabled = false;	
				// The content-unlock button is hidden in both branches.
				if(contentUnlockButton != null) contentUnlockButton.SetActive(false);
				proButton.SetActive(true);
			}else{
				GetComponent<UIImageButton>().isEnabled = true;	
				transform.GetChild(0).GetComponent<UISprite>().enabled = true;
				if(contentUnlockButton != null) contentUnlockButton.SetActive(false);
				proButton.SetActive(false);

			}
		}	
	}


	/// <summary>
	/// Raises the click event.
	/// </summary>
	void OnClick(){
		// Eases the main camera's y rotation to the configured angle over 0.7 seconds.
		iTween.RotateTo(Camera.main.gameObject,iTween.Hash("y",rotation,"time",0.7f,"easetype", iTween.EaseType.easeInOutQuad));
	}
}
