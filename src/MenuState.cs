using UnityEngine;

/// <summary>
/// Menu state of the game.
/// </summary>
public class MenuState : StateBase {

	public GameObject loadingLabel;
	public GameObject playButton;

	/// <summary>
	/// Enters the state.
	/// </summary>
	public override void EnterState ()
	{
		base.EnterState ();        
		Debug.Log("MenuState > enter");
	}

	/// <summary>
	/// Plays the game.
	/// </summary>
	private void LoadGame(){
		Debug.Log("MenuState > LoadGame()");
		// The scene is not loaded here; the load waits until OnLoadingLabelShown is called.
		loadingLabel.SetActive(true);
		// playButton is optional, but loadingLabel must be assigned.
		if(playButton != null) playButton.SetActive(false);
	}

	/// <summary>
	/// Raises the loading label shown event.
	/// </summary>
	public void OnLoadingLabelShown(){
		Debug.Log("MenuState > game level loading");

		// Loads by build index, which replaces the whole menu scene.
		Application.LoadLevel((int)Scenes.GAME);
	}

	/// <summary>
	/// Raises the go pro pressed event.
	/// </summary>
	public void OnGoProPressed(){
		Debug.Log("MenuState > go pro pressed");
		Application.OpenURL(Config.ProVersionUrl);
	}

	/// <summary>
	/// Raises the highscore pressed event.
	/// </summary>
	public void OnHighscorePressed(){
		LeaderboardManager.ShowLeaderboardUI();
	}

	/// <summary>
	/// Raises the play pressed event.
	/// </summary>
	public void OnPlayPressed(){
		LoadGame();
	}
}
