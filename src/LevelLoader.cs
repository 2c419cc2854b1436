/*
 * On click, shows the optional loading screen, resets time scale to normal, stores the course
 * asset name in PlayerPrefs and loads the scene by build index.
 */
using Scripts.Ads;
using System.Collections;
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
	public int level;
	public GameObject loadingScreen;
	public TextAsset courseDocument;

	private void OnClick()
	{
		if (loadingScreen != null){
		    loadingScreen.SetActive(true);
		}

		Time.timeScale = 1;
		PlayerPrefs.SetString (Prefs.LEVEL, courseDocument.name);

		Application.LoadLevel(level);
	}

	private IEnumerator LoadLevelAfterTime()
	{
		yield return new WaitForSeconds(1.0f);

		PlayerPrefs.SetString (Prefs.LEVEL, courseDocument.name);

		Application.LoadLevel(level);
	}
}
