/*
 * Holds the game scene's screens, HUD labels and score-popup templates behind simple show, hide
 * and set methods that other components call. Update refreshes the speedometer whenever a truck
 * exists and shows the steering buttons according to the virtual input setting. SpawnPoints turns
 * a scoring event into a popup placed below the previous one. RestartGame shows the loading screen
 * before reloading the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIController : MonoBehaviour {

    public static UIController instance;

    public GameObject gameOverScreen;
    public GameObject missionCompleteScreen;
    public GameObject missionFailedScreen;
    public GameObject courseSelectionScreen;
    public GameObject pauseScreen;
    public GameObject chooseScreen;
    public GameObject gameScreen;
    public GameObject briefingScreen;
    public GameObject steerButtons;
    public GameObject loadingScreen;

    public GameObject floatingPoints;
    public GameObject lowPenaltyPoints;
    public GameObject mediumPenaltyPoints;
    public GameObject highPenaltyPoints;
    public GameObject mediumRewardPoints;
    public GameObject nullRewardPoints;

    public Color PointsAddColor;
    public Color PointsSubsColor;

    public UILabel pointCounter;
    public UILabel taskLabel;
    public UILabel timeLabel;
    public UILabel speedoMeter;
    public UILabel distanceLabel;
    public UILabel messageLabel;
    public UILabel briefingMessageLabel;

    private List<GameObject> _spawnedPoints;
    
	void Start () 
    {
        // instance is set in Start, so calls through UIController.instance, such as the one in
        // GameController.Pause, find null before this runs.
        instance = this;
        _spawnedPoints = new List<GameObject>();
	}
	
	void Update () 
    {
	    // ShowSpeed reads Truck.instance directly, hence the guard.
	    if (Truck.instance != null)
	    {
            ShowSpeed();
	    }

        if (SettingsController.instance)
        {
            UpdateSteerButtons(SettingsController.instance.virtualInput);
        }
	}

    public string SetBriefingLabel
    {
        set
        {
            briefingMessageLabel.text = value;
        }
    }

    public void SwitchGameScreen()
    {
        // Flips the current state rather than setting it, so two calls restore the original.
        gameScreen.SetActive(!gameScreen.activeSelf);
    }

    public void SwitchBriefingScreen()
    {
        briefingScreen.SetActive(!briefingScreen.activeSelf);
    }

    public void ShowChooseScreen()
    {
        chooseScreen.SetActive(true);
    }

    public void HideChooseScreen()
    {
        chooseScreen.SetActive(false);
    }

    public void ShowTime(string timeText)
    {
        timeLabel.text = timeText;
    }

    public void ShowCourseSelectionScreen()
    {
        courseSelectionScreen.SetActive(true);
    }

    public void ShowMissionComplete()
    {
        missionCompleteScreen.SetActive(true);
    }

    public void ShowMissionFailed()
    {
        missionFailedScreen.SetActive(true);
    }

    public void ShowGameOver ()
    {
        gameOverScreen.SetActive (true);
    }

    public void HUDMessage(string description)
    {
        taskLabel.text = description;
    }

    public void ShowPauseScreen(bool trigger)
    {
        pauseScreen.SetActive(trigger);
    }

    public void ShowLoading ()
    {
        loadingScreen.SetActive (true);
    }

    public void SetFailMessage (string message)
    {
        messageLabel.text = message;
    }

    public void ShowSpeed ()
    {
       // Abs makes reversing read as positive. The 3.6 factor converts metres per second to
       // kilometres per hour, and F0 rounds to whole units, so a velo of -12.5 shows 45.
       float velo = Mathf.Abs(Truck.instance.gameObject.GetComponent<Drivetrain>().velo);
       speedoMeter.text = (velo * 3.6f).ToString("F0");
    }

    public void SetPoints(float points)
    {
        pointCounter.text = points.ToString();
    }

    public void SetDistance(int distance)
    {
        distanceLabel.text = distance.ToString() + " m";
    }

    public void RestartGame ()
    {
        ShowLoading();
        StartCoroutine (RestartAfterTime());
    }

    public void SpawnPoints(ScoringData data)
    {
        GameObject newPoints;
        // Cones and borders use the low-penalty popup, concrete the medium one, and vehicles and
        // falls the high one. Completed tasks use the medium reward popup, and any other type uses
        // the null-reward popup.
        switch (data.GetScoreType)
        {
            case ScoringObjectType.Cone:
                newPoints = (GameObject)Instantiate(lowPenaltyPoints);
                break;
            case ScoringObjectType.Border:
                newPoints = (GameObject)Instantiate(lowPenaltyPoints);
                break;
            case ScoringObjectType.Concrete:
                newPoints = (GameObject)Instantiate(mediumPenaltyPoints);
                break;
            case ScoringObjectType.Vehice:
                newPoints = (GameObject)Instantiate(highPenaltyPoints);
                break;
            case ScoringObjectType.FellDown:
                newPoints = (GameObject)Instantiate(highPenaltyPoints);
                break;
            case ScoringObjectType.TaskComplete:
                newPoints = (GameObject)Instantiate(mediumRewardPoints);
                break;
            default:
                newPoints = (GameObject)Instantiate(nullRewardPoints);
                break;
        }
        // After four popups a fresh list starts a new stack; the old popups are only dropped from
        // the list, not destroyed here.
        if (_spawnedPoints.Count >= 4)
        {
            _spawnedPoints = new List<GameObject>();
        }
        _spawnedPoints.Add(newPoints);

        // The offset is taken from the previous popup's position and sprite height; the first popup
        // of a list takes it from its own.
        GameObject previous = _spawnedPoints.Count > 1 ? _spawnedPoints[_spawnedPoints.Count - 2] : newPoints;
        Vector3 lastPos = previous.transform.position;
        Vector3 step = new Vector3(lastPos.x, lastPos.y - previous.GetComponent<UISprite>().height, lastPos.z);

        // Popups share the template's parent, so they appear in the same UI hierarchy as
        // lowPenaltyPoints.
        newPoints.transform.parent = lowPenaltyPoints.transform.parent;
        newPoints.transform.position = step;
        // A negative x scale mirrors the popup horizontally.
        newPoints.transform.localScale = new Vector3(-1f, 1f, 1f);

        newPoints.SetActive(true);
        // Each popup drifts 0.3 units up over three seconds.
        iTween.MoveAdd(newPoints, new Vector3 (0f, 0.3f, 0f), 3f);
    }

    IEnumerator RestartAfterTime ()
    {
        // Yielding waits at least until the next frame, which gives the loading screen shown by
        // RestartGame a chance to draw before the reload.
        yield return new WaitForSeconds(0f);
        Application.LoadLevel(Application.loadedLevel);
    }

    private void UpdateSteerButtons(bool trigger)
    {
        steerButtons.SetActive(trigger);
    }
	
}
