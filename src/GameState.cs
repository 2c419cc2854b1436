using UnityEngine;

/// <summary>
/// Game state of the game.
/// </summary>
public class GameState : StateBase {

	public GameObject player { get; private set; }
	public Transform spawnPoint;
	public GameObject playerPrefab;

	/// <summary>
	/// Raises the awake event.
	/// </summary>
	void Awake(){
        // Without a GameRoot, such as when this scene is started on its own, the music is stopped.
        if (GameRoot.instance == null) {
            audio.Stop();
        } else if (!GameRoot.Sound.isMusicEnabled || Application.isEditor) {
            audio.Stop();
        }
        // The player is created in Awake so it already exists when EnterState passes it to
        // GameRoot.
        InstantiatePlayer(playerPrefab);
	}

	/// <summary>
	/// Instantiates the player.
	/// </summary>
	private void InstantiatePlayer(GameObject prefab){
		player = (GameObject)Instantiate(prefab,spawnPoint.position,spawnPoint.rotation);
		player.SetActive(true);
    }

	/// <summary>
	/// Enters the state.
	/// </summary>
	public override void EnterState ()
	{
		base.EnterState ();
		GameRoot.SetPlayer(player);
		GameRoot.Game.StartGame();

        // This handler is removed in OnDisable, so each enable and disable pair subscribes it
        // once.
        GameRoot.Game.onGameEnd += HandleonGameEnd;

        GameRoot.Ads.ShowMissionStartAds();
	}

    void HandleonGameEnd () {
        Debug.Log("GameState > game ended");
        GameRoot.Ads.ShowMissionEndAds();
    }

    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable(){
        // The check skips unsubscribing when GameRoot is already gone, such as during teardown.
        if (GameRoot.instance != null) {
            GameRoot.Game.onGameEnd -= HandleonGameEnd;
        }
    }

	/// <summary>
	/// Raises the restart level event.
	/// </summary>
	public void OnRestartLevel(){
		// The Scenes value is used as the build index of the scene.
		Application.LoadLevel((int)Scenes.GAME);
	}

	/// <summary>
	/// Raises the return to menu event.
	/// </summary>
	public void OnReturnToMenu(){
		Application.LoadLevel((int)Scenes.MENU);
	}

}
