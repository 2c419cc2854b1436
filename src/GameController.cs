/*
 * Runs one mission in the game scene. Start registers the static instance and calls InitLevel,
 * which loads the task named by the LEVEL preference (or the inspector document in develop mode),
 * initialises the course and fills the briefing. StartGame then starts the course, hooks HUD
 * messages and applies the course's weather. FixedUpdate polls the course status on each physics
 * step. While the mission is in progress it updates the timer and ambient sounds; on completion or
 * failure it shows the result screen, stops sound, freezes time three seconds later and disposes
 * the course.
 */
using System;
using UnityEngine;
using System.Collections;
using Random = System.Random;

public class GameController : MonoBehaviour
{
    public bool developMode;
    public bool pause;

	public static GameController instance;
	public WeatherManager weatherManager;
    public SoundManager soundManager;
	public CourseController courseController;
	public UIController uiController;

    public float _ambientSoundDelay = 20f;

    public GameObject Player { get; private set; }

    private bool _gameOver;
    private bool _courseComplete;
    private bool _gameLoaded;
    
    private float _soundDelayCounter = 0f;
    private AndroidJavaObject _leadbolt;

    void Start ()
	{
        // Time.timeScale is global and keeps its value across scene loads, so without this a
        // reload after a pause or a finished mission would start frozen.
        Time.timeScale = 1f;
		instance = this;
		PlayerPrefs.SetString (Prefs.VOICE_GENDER, Prefs.FEMALE);
		InitLevel ();
	}

	void FixedUpdate ()
	{
		UpdateCourse ();
	}

	public void InitLevel ()
    {
        AdManager.ShowMissionStartAd();

		// Both calls flip the screens' current active state, so what ends up visible depends on
		// how the scene starts; StartGame flips gameScreen again.
		uiController.SwitchGameScreen ();
		uiController.SwitchBriefingScreen ();
	    if (developMode)
	    {
	        courseController.InitCourse(courseController.taskDocument);
	    }
	    else
	    {
            // Reads Resources/Tasks/<level name>; a missing asset is only logged and leaves the
            // course uninitialised.
            var task = Resources.Load<TextAsset>("Tasks/" + PlayerPrefs.GetString(Prefs.LEVEL));
            courseController.taskDocument = task;
            if (task != null)
            {
                courseController.InitCourse(task);
                uiController.SetBriefingLabel = new CourseMediator(task).GetNewTask.description;
            }
            else
            {
                Debug.Log(
                    "GameController > Course " + PlayerPrefs.GetString(Prefs.LEVEL) + " dont exist! ");
            }
	    }
	}

	public void StartGame ()
	{
		uiController.SwitchGameScreen ();
		courseController.HUDMessageEvent += UpdateHUD;
        // Seeding the counter here makes the first ambient sound play _ambientSoundDelay seconds
        // after the start.
        _soundDelayCounter = Time.time;
		courseController.StartCourse ();
		Player = courseController.Performer;
		weatherManager.SetWeather (courseController.WeatherType);
		weatherManager.PlayWeather ();
    }

	private void UpdateHUD ()
	{
		uiController.HUDMessage (courseController.CurrentMessage);
	}

	private void UpdateCourse ()
	{
		// FixedUpdate does not run while Time.timeScale is 0, so pausing and the end-of-mission
		// freeze also stop this polling.
		switch (courseController.Status) {
		case MissionStatus.inProgress:
			courseController.CourseUpdate ();
			uiController.ShowTime (Timer.TimeStatusInString (courseController.MissionTime));
                if (CheckSoundDelay(_ambientSoundDelay))
                { 
                    soundManager.PlayDuringGameRandom();
                }
			break;
		case MissionStatus.complete:
                AdManager.ShowMissionEndAd();
                soundManager.Stop();
                _courseComplete = true;
                uiController.ShowMissionComplete();
                StartCoroutine(PauseGameAfter());
                courseController.Dispose ();
			break;
		case MissionStatus.failed:
                AdManager.ShowMissionEndAd();
                soundManager.Stop();
                uiController.ShowMissionFailed();
                StartCoroutine(PauseGameAfter());
                courseController.Dispose();
			break;
        case MissionStatus.pause:
			break;
        case MissionStatus.none:
			break;
        default:
		    break;
		}
	}

    private bool CheckSoundDelay(float delay)
    {
        // With delay 20, a counter of 100 and Time.time of 120, this returns true and moves the
        // counter to 120.
        if (Mathf.Abs(_soundDelayCounter - Time.time) >= delay)
        {
            _soundDelayCounter = Time.time;
            return true;
        }
        return false;
    }

    private IEnumerator PauseGameAfter()
    {
        yield return new WaitForSeconds(3f);
        Time.timeScale = 0;
    }

    public void Pause()
    {
        pause = !pause;
        if (pause)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
        }
        UIController.instance.ShowPauseScreen(pause);
    }


    IEnumerator RestartGame()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(Application.loadedLevel);
    }


    private enum AdType
    {
        Wall,
        Alert
    }
}
