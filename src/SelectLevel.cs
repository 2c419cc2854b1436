/*
 * Each click toggles the level selection screen between shown and hidden.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour
{
	public GameObject levelSelectionScreen;

	void OnClick()
	{
		levelSelectionScreen.SetActive(!levelSelectionScreen.activeSelf);
	}
}
