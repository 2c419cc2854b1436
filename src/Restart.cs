/*
 * On click, hides the optional current screen, then asks UIController to restart.
 */
using UnityEngine;

public class Restart : MonoBehaviour
{
	public GameObject currentScreen;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnClick()
	{
		if (currentScreen != null) {
			currentScreen.SetActive(false);
		}
		
		UIController.instance.RestartGame();
	}
}
