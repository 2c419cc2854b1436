/*
 * Each click flips the active state of every listed screen.
 */
using UnityEngine;

public class ScreenSwitcher : MonoBehaviour
{
	public GameObject[] screens;

	void Start()
	{
	}

	void OnClick()
	{
		foreach (GameObject screen in screens) {
			screen.SetActive(!screen.activeSelf);
		}
	}
}
