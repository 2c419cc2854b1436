/*
 * Startup object that outlives scene loads and gives global access to the managers. Awake
 * registers the static instance, optionally wipes all PlayerPrefs, loads the extended prefs and
 * marks the object to survive loads. Start shows startup ads and opens the menu scene. The static
 * accessors read through instance, so they only work after Awake has run.
 */
using UnityEngine;

public class GameRoot : MonoBehaviour {
	public bool resetPrefs;

	public SoundManager sound;
	public AdsManager adsManager;
	[HideInInspector] public GameObject player;
	
	public GameManager game;
	public UIManager ui;
	public StoreManager store;
	
	public static GameRoot instance { get; private set; } 
	public StateBase currentState { get; private set; }

	void Awake ()
    {
		Debug.Log("GameRoot > awake");
        instance = this;
		if (resetPrefs) { 
			Debug.Log("GameRoot > reseting prefs");
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.Save ();
		}
	
		PlayerPrefsExt.LoadPrefs ();
	
		DontDestroyOnLoad (gameObject);
	}
	
	void Start()
	{
		Ads.ShowStartupAds();

        Application.LoadLevel (Config.MenuLevelIndex);
	}
	
	public static void SetState (StateBase state)
	{
		Debug.Log("GameRoot > set new state: " + state);
		// The first state set has no predecessor to leave.
		if (instance.currentState != null)
		{
			instance.currentState.LeaveState();
		}
		instance.currentState = state;
		// currentState already returns the new state while EnterState runs.
		state.EnterState();
	}

    public static void SetPlayer(GameObject player)
    {
        Debug.Log("GameRoot > set player object: " + player);
        instance.player = player;
    }

    #region Managers

	public static SoundManager Sound {
		get { return instance.sound; }
	}

    public static Transform Player
    {
        // player stays null until SetPlayer is called, so this accessor needs that call first.
        get { return instance.player.transform; }
    }
	
	public static AdsManager Ads {
		get { return instance.adsManager; }
	}
	
	public static GameManager Game {
		get { return instance.game; }
	}
	
	public static UIManager UI {
		get { return instance.ui; }
	}

	public static StoreManager Store {
		get { return instance.store; }
	}

    #endregion
}
