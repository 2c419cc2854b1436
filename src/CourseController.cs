/*
 * Runs one mission from start to end. InitCourse parses a course XML, activates the matching scene
 * objects and aims the camera. StartCourse starts the countdown, spawns the vehicle and selects
 * the first incomplete task. CourseUpdate, called repeatedly from outside, then checks time,
 * distance, damage and parking and advances the tasks in document order. Truck events feed
 * ScoreController through AddPoints and SubsPoints, and CountScoreObjects pushes the totals to the
 * score UI, saves progress and marks the status complete.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using UnityEngine;
using EasyRoads3Dv3;

public class CourseController : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static CourseController instance;
    public TextAsset taskDocument;
    public ScoreUIController scoreUIController;
    public Spawner spawner;

    public event EventHandler HUDMessageEvent;
    public delegate void EventHandler();

	private Course _course;
    private Task[] _tasks;

    private GameObject _performer;
    private GameObject _character;

    private Transform _courseObject;
    private Transform _objectiveMarker;
	private Timer _missionTimer;
    private Transform _trackMiddleMarker;

	private float _distanceRemain;

    private string _currentObjective;
    private Task _currentTask;
    private string[] _objectives;
	private bool _unlimitTime;
    private WeatherType _weatherType;
	private float _timeLimit;
    private Transform _startPoint;
    private Transform _road;
    private string _carName;
    private string _rightChoice;
    /// <summary>
    /// Unknown means no decision has been made yet. DesicionChoice sets it, and the Choose branch
    /// of CourseUpdate acts on it.
    /// </summary>
    private ChooseType _choice = ChooseType.Unknown;

    /// <summary>
    /// Set by the truck's PickupEvent, then read and cleared by the next GoTo pass of CourseUpdate.
    /// </summary>
    private bool _performerParked;

    private List<Task> _completedTasks;

    private ScoreController _scoreController;
    private Transform _decor;
	private MissionStatus _status;

	/// <summary>
	/// Holds the remaining seconds copied from the timer on each update, not the elapsed time. The
	/// time bonuses subtract it from the course limit to get the elapsed time.
	/// </summary>
	private float _missionTime;

    private string _HUDMessage;
	private int _truckFalls;
	
	public float totalPoints;

    /// <summary>
    /// Each key is a vehicle name (or Self) followed by _1 or _2, matching the keys built when the
    /// wrong vehicle is chosen.
    /// </summary>
    private Dictionary<string, string> failLines = new Dictionary<string, string>();
    

    void Start()
    {
        instance = this;
        // Overwrites the saved car choice, so InitCourse, which reads this key, gets Police unless
        // the key is written again in between.
        PlayerPrefs.SetString(Prefs.CAR, "Police");
        failLines.Add("Ambulance_1", "There's no one who would need to be hospitalized.");
        failLines.Add("Ambulance_2", "Sorry, Doc, it seems far too early for the first aid.");

        failLines.Add("Police_1", "Hey, officer, we did not break the law here.");
        failLines.Add("Police_2", "I doubt that you can handle it by yourself, officer.");

        failLines.Add("Firetruck_1", "Do you see any fire here?");
        failLines.Add("Firetruck_2", "Fortunately, there is nothing to extinguish.");

        failLines.Add("Bus_1", "Who called a School Bus here?");
        failLines.Add("Bus_2", "Is this a joke? The people need help here!");

        failLines.Add("Self_1", "And how are you planning to do it?");
        failLines.Add("Self_2", "May be it's better to call for a serious backup?"); 
        
        
    }

	public void Dispose(){
		_status = MissionStatus.none;
	}

	/// <summary>
	/// Expects InitCourse and StartCourse to have run, since it uses the timer, performer and
	/// current task they set up. The time-up check comes before Tick, so the failure shows on the
	/// update after the timer ran out.
	/// </summary>
	public void CourseUpdate()
    {		
		if (_missionTimer.TimeUp)
        {
            UIController.instance.SetFailMessage("You had not time to help - Please try again");
            UIController.instance.ShowMissionFailed();
            _status = MissionStatus.failed;
            return;
        };
        _missionTimer.Tick();
		_missionTime = _missionTimer.GetTimeRest;

        // Backspace moves the performer straight onto the current objective marker.
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            _performer.transform.position = _objectiveMarker.transform.position;
        }

        
            switch (_currentObjective)
            {
                case "GoTo":
                    // The 20 is the same argument SetupPerformer passes to FindRestDistance.
                    _performer.GetComponent<Distanceometr>().FindRestDistance(20);
                    _distanceRemain = _performer.GetComponent<Distanceometr>().GetDistance;
                    UIController.instance.SetDistance(Mathf.FloorToInt(_distanceRemain));
                    

                    if (_performer.GetComponent<Truck>().Wrecked)
                    {
                        UIController.instance.SetFailMessage("You took too much damage! - Please try again");
                        _status = MissionStatus.failed;
                        return;
                    }
                    
                    // Parking completes the GoTo task. On the first leg _completedTasks is still
                    // empty, because the task is only added after this switch, so the first-ride
                    // bonus applies and the loop below does nothing.
                    if (_performerParked)
                    {
                        _performerParked = false;
                        _currentTask.complete = true;

                        ScoringData bonus = new ScoringData(0, ScoringObjectType.TaskComplete, true);

                        if (_completedTasks.Count == 0)
                        {
                            // This is the elapsed time in seconds. With a 300 s limit and 220 s
                            // left, arrived is 80, which is within 100 and earns the low time
                            // reward.
                            float arrived = _course.timeLimit - _missionTime;
                            if (arrived <= 100)
                            {
                                ScoringData firstScoreItem = new ScoringData(Config.lowReward, ScoringObjectType.TimeBonus, true);
                                AddPoints(firstScoreItem);
                                scoreUIController.FirstTimeBonusPoints = Config.lowReward;
                            }
                            else
                            {
                                scoreUIController.FirstTimeBonusPoints = 0;
                            }

                            scoreUIController.FirstTimeBonus = arrived;
                            scoreUIController.FirstRideBonusPoints = Config.normalReward;

                            bonus = new ScoringData(Config.normalReward, ScoringObjectType.TaskComplete, true);
                          
                            // The vehicle used for the first leg is taken out of play here, and
                            // the choose screen then drives the Choose task.
                            UIController.instance.ShowChooseScreen();
                            DisposePerformer();
                        }

                        
                        // Once a Choose task is complete, this leg is judged by whether the chosen
                        // vehicle matches the current task's vehicle attribute.
                        foreach (Task cTask in _completedTasks)
                        {
                            if (cTask.objective == "Choose")
                            {
                                if (_currentTask.vehicle == _choice.ToString())
                                {
                                    // Measured from mission start, not from the choice. With a 300
                                    // s limit and 120 s left, the value is 180, which is within
                                    // the 200 s threshold.
                                    float firsToSecond = _course.timeLimit - _missionTime;

                                    if (firsToSecond <= 200)
                                    {
                                        ScoringData secondScoreItem = new ScoringData(Config.lowReward, ScoringObjectType.TimeBonus, true);
                                        AddPoints(secondScoreItem);
                                        scoreUIController.SecondTimeBonusPoints = Config.lowReward;
                                    }
                                    else
                                    {
                                        scoreUIController.SecondTimeBonusPoints = 0;
                                    }

                                    bonus = new ScoringData(Config.normalReward, ScoringObjectType.TaskComplete, true);                                    

                                    scoreUIController.SecondTimeBonus = firsToSecond;
                                    scoreUIController.SecondRideBonusPoints = Config.normalReward;
                                }
                                else
                                {
                                    // Random.Range on ints excludes 3, so the key ends in _1 or
                                    // _2, for example Police_2.
                                    string key = _carName + "_" + UnityEngine.Random.Range(1, 3).ToString();

                                    UIController.instance.SetFailMessage(failLines[key]);
                                    UIController.instance.ShowMissionFailed();
                                    _status = MissionStatus.failed;

                                    DisposePerformer();
                                    return;
                                }
                            }
                        }

                        // Adds the task bonus. It is zero points unless one of the branches above
                        // replaced it with the normal reward.
                        AddPoints(bonus);
                    }

                    break;                

                case "Choose":

                    // The task stays in this case on every update until DesicionChoice supplies a
                    // choice.
                    if (_choice != ChooseType.Unknown)
                    {
                        switch (_choice)
                        {
                            case ChooseType.Self:
                                // Going on foot returns before the task is added to
                                // _completedTasks. The result is decided later, in
                                // SelfAnimationComplete.
                                _status = MissionStatus.pause;
                                _currentTask.complete = true;
                                ShowSelfAnimation();
								return;
                            default:
                                _carName = _choice.ToString(); 
                                // Replaces the current performer with the chosen vehicle at the
                                // start point. This also replays the character's walk to the
                                // vehicle before driving input is enabled.
                                SetupPerformer(_carName);

                                UIController.instance.HideChooseScreen();
                                _currentTask.complete = true;
                                break;
                        }                        
                    }
                    break;                    
            }
        

        
        // A task completed above is recorded here, and UpdateTask then picks the next incomplete
        // task in document order.
        if (_currentTask.complete)
        {
            if(_objectiveMarker != null)
				_objectiveMarker.gameObject.SetActive(false);

            _completedTasks.Add(_currentTask);
          
            UpdateTask();
        }
    }

    public void HornClick()
    {
        _performer.GetComponent<Truck>().SwitchSiren();    
    }

    /// <summary>
    /// startTransform is the performer's own transform, so the vehicle itself moves 2 units along
    /// negative x. The character then spawns there and walks to the decor point over 3 seconds.
    /// </summary>
    void ShowSelfAnimation()
    {
        UIController.instance.HideChooseScreen();

        Transform startTransform = _performer.transform;

        startTransform.position += Vector3.right * -2f;


        Vector3 destinationPoint = _decor.position;

        GameObject character = spawner.Spawn(PlayerPrefs.GetString(Prefs.VOICE_GENDER), startTransform);

        character.transform.LookAt(destinationPoint);

        iTween.MoveTo
            (character, iTween.Hash("position", destinationPoint,
                                    "time", 3,
                                    "easeType", iTween.EaseType.linear,
                                    "oncomplete", "SelfAnimationComplete",
                                    "oncompletetarget", gameObject,
                                    "oncompleteparams", character));

        SetCameraTarget(character.transform, CarCameras.Cameras.ThirdPerson);
    }

    /// <summary>
    /// Called by iTween on this GameObject when the on-foot walk ends. It succeeds when the current
    /// task's vehicle attribute equals the choice name, which is Self on this path.
    /// </summary>
    void SelfAnimationComplete(GameObject character)
    {
        Destroy(character);

        if (_currentTask.vehicle == _choice.ToString())
        {
            CountScoreObjects();
        }
        else
        {
            string key = "Self_" + UnityEngine.Random.Range(1, 3).ToString();

            UIController.instance.SetFailMessage(failLines[key]);
            UIController.instance.ShowMissionFailed();
            _status = MissionStatus.failed;
        }
    }

    void DisableCourse()
    {
		_status = MissionStatus.failed;
    }

    /// <summary>
    /// Only stores the choice; CourseUpdate reads it on its next Choose pass.
    /// </summary>
    public void DesicionChoice(ChooseType type)
    {
        _choice = type;
    }

    /// <summary>
    /// Resets all per-mission state, so calling it again starts a course from scratch. If no child
    /// matches the course name, it logs an error and returns before the decor, road and start point
    /// are assigned.
    /// </summary>
    public void InitCourse(TextAsset course)
    {
		_status = MissionStatus.none;
        _choice = ChooseType.Unknown;
        _missionTimer = new Timer();
        
        // A task objective missing from this list leaves _currentObjective unchanged in
        // UpdateTask.
        _objectives = new string[] { "GoTo", "Deliver", "Pickup", "Choose", "Unknown" };
        _completedTasks = new List<Task>();
        _scoreController = new ScoreController();

        TaskParser taskParser = new TaskParser();
        _course = taskParser.Parse(course);
        _tasks = _course.tasks;

        _courseObject = FindRecurcievelyAndActivate(_course.name, transform);

		if(_courseObject == null)
		{
			Debug.LogError("Cant find course");
            return;
		}
			
        // The course object's parent is treated as the environment that holds the terrain and the
        // road.
        Transform environment = _courseObject.parent;
        environment.gameObject.SetActive(true);
        

        Transform terrain = FindRecurcievelyAndActivate(CoursePrefs.TERRAIN, environment);

        _decor = FindRecurcievelyAndActivate(CoursePrefs.DECOR, _courseObject);
       
        _road = FindRecurcievelyAndActivate(CoursePrefs.ROAD, environment);
       

        // The child named by CoursePrefs.PLAYER is where each vehicle is spawned.
        _startPoint = _courseObject.FindChild(CoursePrefs.PLAYER);        

        _carName = PlayerPrefs.GetString(Prefs.CAR);        

        SetCameraTarget(_decor, CarCameras.Cameras.TopView);    
    }

    /// <summary>
    /// Must follow InitCourse, which creates the timer and parses _course.
    /// </summary>
    public void StartCourse()
    {
        _status = MissionStatus.inProgress;
        _timeLimit = _course.timeLimit;
    	_missionTimer.SetTimeLimit = _course.timeLimit;
		_missionTimer.StartTimer();
        SetupPerformer(_carName); 
        UpdateTask();        
    }

    /// <summary>
    /// Searches depth-first in child order and returns the first match. It activates the match and
    /// every object on the path down to it, but not the container itself. For example, with
    /// container &gt; A &gt; B and B as the target, it activates B, then A, and returns B. It
    /// returns null when nothing matches.
    /// </summary>
    public Transform FindRecurcievelyAndActivate(string objectName, Transform container)
    {        
        for (int i = 0; i < container.childCount; i++)
        {
            Transform curObject = container.GetChild(i);            

            if (curObject.name == objectName)
            {                
                ActivateObject(curObject);
                return curObject;                 
            }

            else if (curObject.childCount > 0)
            {                
                Transform found = FindRecurcievelyAndActivate(objectName, curObject);
                if (found == null) continue;

                ActivateObject(curObject);
                return found;  
                          
            }
            
        }
        return null;
    }

    private bool ActivateObject(Transform activatedObject)
    {
        if (activatedObject != null)
        {
            activatedObject.gameObject.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Leaves the vehicle in the scene as a frozen body: its handlers are removed, input is off,
    /// physics is kinematic and the Truck component is destroyed. Unsubscribing with new delegate
    /// instances works because delegates compare equal by target and method. SetupPerformer later
    /// destroys the GameObject itself.
    /// </summary>
    private void DisposePerformer()
    {
        if (_performer.GetComponent<Truck>() != null)
        {
            _performer.GetComponent<Truck>().DamageEvent -= new Truck.DamageEventHandler(PerformerDamage);
            _performer.GetComponent<Truck>().PickupEvent -= new Truck.PickupEventHandler(PerformerParked);
            _performer.GetComponent<Truck>().FellDownEvent -= new Truck.FellDownEventHandler(PerformerFell);
            _performer.GetComponent<MobileControllerAdapter>().enabled = false;
            _performer.rigidbody.isKinematic = true;
            Destroy(_performer.GetComponent<Truck>());

            Camera.main.GetComponent<CarCameras>().target = null;
        }
    }

    /// <summary>
    /// Destroys the previous performer before spawning, so only one vehicle exists at a time.
    /// </summary>
    private void SetupPerformer(string carName)
    {
        Destroy(_performer);

        _performer = spawner.Spawn(carName, _startPoint);

        if (_performer != null)
        {
            _performer.GetComponent<Truck>().DamageEvent += new Truck.DamageEventHandler(PerformerDamage);
            _performer.GetComponent<Truck>().PickupEvent += new Truck.PickupEventHandler(PerformerParked);
            _performer.GetComponent<Truck>().FellDownEvent += new Truck.FellDownEventHandler(PerformerFell);
            // Input stays off until CharacterRunComplete runs, after the character has reached the
            // vehicle.
            _performer.GetComponent<MobileControllerAdapter>().enabled = false;            

            _performer.GetComponent<Distanceometr>().SetRoad = _road.GetChild(0).GetComponent<RoadObjectScript>();
            _performer.GetComponent<Distanceometr>().CalculateStart();
            _performer.GetComponent<Distanceometr>().CalculatePath();
            _performer.GetComponent<Distanceometr>().FindRestDistance(20);

            if (_course.weather != null)
            {
                // Enum.Parse is case-sensitive and throws for a weather type that is not a
                // WeatherType name.
                _weatherType = (WeatherType)Enum.Parse(typeof(WeatherType), _course.weather.type);
                GameController.instance.weatherManager.SetTarget = _performer;                
            }
            else
            {
                _weatherType = WeatherType.Average;
            }

            // The walk target is one unit from the door, opposite its up direction. The walk start
            // is 13 units out along the door's local negative x axis.
            Vector3 door = _performer.transform.FindChild("door").position;
            door -= _performer.transform.FindChild("door").up;            

            Vector3 position = _performer.transform.FindChild("door").position;
            Vector3 forward = _performer.transform.FindChild("door").TransformDirection(new Vector3(-1, 0, 0));
            position += forward * 13f;

            SpawnCharacter(position, door);            
        }
        else
        {
            Debug.Log("CourseController > Car not set");
			// A status of none signals that the spawner has no vehicle with that name.
			_status = MissionStatus.none;
        }
    }

    /// <summary>
    /// Uses the first spawnable prefab whose name equals the saved voice gender. It walks the
    /// character to the destination over 3 seconds and calls CharacterRunComplete on this
    /// GameObject when done.
    /// </summary>
    private void SpawnCharacter(Vector3 position, Vector3 destination)
    {
        string gender = PlayerPrefs.GetString(Prefs.VOICE_GENDER);

        GameObject newCharacter = null;

        foreach (GameObject character in spawner.spawnable)
        {
            if (gender == character.name)
            {
                newCharacter = (GameObject)Instantiate(character, position, new Quaternion(0, 0, 0, 0));
                break;
            }
        }
        newCharacter.transform.LookAt(destination);
        
        iTween.MoveTo(newCharacter, iTween.Hash("position", destination,
                                                "time", 3,
                                                "easeType", iTween.EaseType.linear,
                                                "oncomplete", "CharacterRunComplete",
                                                "oncompletetarget", gameObject,
                                                "oncompleteparams", newCharacter));        

        SetCameraTarget(newCharacter.transform, CarCameras.Cameras.TopView);
    }

   
    /// <summary>
    /// Ends the intro: it removes the character, plays a start sound, enables driving input and
    /// makes the camera follow the vehicle.
    /// </summary>
    private void CharacterRunComplete(GameObject character)
    {        
        Destroy(character);        

        SoundManager.instance.PlayStartGameRandom();
        
        _performer.GetComponent<MobileControllerAdapter>().enabled = true;
        
        SetCameraTarget(_performer.transform, CarCameras.Cameras.SmoothLookAt);

        Debug.Log("CourseController > CharacterRunComplete");
    }

    private void SetCameraTarget(Transform target, CarCameras.Cameras cameraMode)
    {
        Camera.main.GetComponent<CarCamerasController>().SetCameraTarget(target, cameraMode);
    }    

    private void PerformerDamage(ScoringData data)
    {
        SubsPoints(data);
    }

    /// <summary>
    /// _truckFalls counts the falls here, while the score UI reads rollovers from ScoreController's
    /// FellDown entries.
    /// </summary>
    private void PerformerFell(ScoringData data)
    {
        _truckFalls++;
        SubsPoints(data);
    }

    private void PerformerParked()
    {
        _performerParked = true;
    }

    /// <summary>
    /// Score changes go through here or through SubsPoints, so the UI shows a points popup for each
    /// one.
    /// </summary>
    private void AddPoints(ScoringData data)
    {
        _scoreController.AddPoints(data);
        UIController.instance.SpawnPoints(data);
    }

    private void SubsPoints(ScoringData data)
    {
        _scoreController.SubsPoints(data);
        UIController.instance.SpawnPoints(data);
    }

    /// <summary>
    /// Scans the tasks in order and makes the first incomplete one current. When the final task is
    /// complete, the loop reaches its last index, so the mission is finished and scored. Otherwise,
    /// the child of the course object named after the objective becomes the active marker.
    /// </summary>
    private void UpdateTask()
    {
		
        // With no tasks, the current objective and marker are left as they were.
        if (_tasks == null || _tasks.Length == 0)
        {
            SetHUDMessage("No task for this missoin" + _course.name);
            Debug.Log("No task for this missoin" + _course.name);
            return;
        }

        for (int i = 0; i < _tasks.Length; i++)
        {        

            Task curTask = _course.tasks[i];

            if (curTask.complete == false)
            {

                _currentTask = curTask;
                
                foreach (string obj in _objectives)
                {
                    if (obj == curTask.objective)
                    {
                        _currentObjective = obj;
                        break;
                    }
                }
                SetHUDMessage(curTask.description);
                break;
            }
            else
            if (i == _tasks.Length - 1)
            {
                _currentObjective = "Unknown";
                if (_objectiveMarker != null)
                    _objectiveMarker.gameObject.SetActive(false);
                SetHUDMessage("All tasks completed");
                CountScoreObjects();
                break;
            }
            
				
        }
        if(_currentObjective != "Unknown")        
        {
            // Markers are looked up as children of the course object named exactly like the
            // objective, for example GoTo.
            _objectiveMarker = _courseObject.FindChild(_currentObjective.ToString());
            if (_objectiveMarker != null)
                _objectiveMarker.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The final step of a successful mission, reached from UpdateTask or from
    /// SelfAnimationComplete.
    /// </summary>
    private void CountScoreObjects()
    {
        scoreUIController.RolloversHitCount = _scoreController.CountObjectsByType(ScoringObjectType.FellDown);
        scoreUIController.BordersHitCount = _scoreController.CountObjectsByType(ScoringObjectType.Border);

        // The Border and FellDown totals are negated for display.
        scoreUIController.BordersPointsCount = -_scoreController.PointsByType(ScoringObjectType.Border);
        scoreUIController.RolloversPointsCount = -_scoreController.PointsByType(ScoringObjectType.FellDown);
        scoreUIController.TotalCountToBucks = _scoreController.TotalPoints;

        scoreUIController.ShowLevelCompleteSign(true);

        // The score controller total is kept in totalPoints, which is saved and read as Points.
        totalPoints = _scoreController.TotalPoints;
        // Points are floored before saving, so 412.7 is stored as 412.
        SaveLoader.SaveCoursePoints(_course.id, Mathf.FloorToInt(totalPoints));

        SaveLoader.SaveCourseStatus(_course.id, CourseStatus.complete);
        // The next course by id becomes available only if it is locked or not yet recorded. A
        // course that is already available or complete keeps its status.
        if (SaveLoader.LoadCourseStatus(_course.id + 1) == CourseStatus.locked || SaveLoader.LoadCourseStatus(_course.id + 1) == CourseStatus.unknown)
        {
            SaveLoader.SaveCourseStatus(_course.id + 1, CourseStatus.available);
        }

		_status = MissionStatus.complete;
    }


    /// <summary>
    /// The event passes no arguments, so listeners read CurrentMessage after it fires.
    /// </summary>
    protected virtual void SetHUDMessage(string message)
    {
        _HUDMessage = message;
        
        if (HUDMessageEvent != null)
        {
            HUDMessageEvent();
        }

    }

	public MissionStatus Status{
		get{return _status;}
	}
	/// <summary>
	/// The remaining mission seconds from the last update, not the elapsed time.
	/// </summary>
	public float MissionTime{
		get{return _missionTime;}
	}
	public string CurrentMessage
	{
		get{return _HUDMessage;}
	}

    public int CourseId
    {
        get { return _course.id; }
    }

    /// <summary>
    /// Filled when CountScoreObjects scores the mission.
    /// </summary>
    public float Points
    {
        get { return totalPoints; }
    }

    public GameObject Performer
    {
        get { return _performer; }
    }

    public WeatherType WeatherType
    {
        get { return _weatherType; }
    }    

    /// <summary>
    /// Freezes the timer's remaining time; the status and input are left untouched.
    /// </summary>
    public void PauseMission()
    {
        _missionTimer.Pause();
    }    

    /// <summary>
    /// Builds a Resources path from Prefs.COURSE and the id. Resources.Load returns null when no
    /// such asset exists.
    /// </summary>
    public TextAsset GetCourseByID(int id)
    {
        return Resources.Load<TextAsset>("Tasks/" + Prefs.COURSE + "_" + id);
    }
	
}

/// <summary>
/// Parses a course document for its metadata without touching the scene.
/// </summary>
public class CourseMediator{

    private Course _course;
    private Task[] _tasks;

    public CourseMediator(TextAsset courseDocument)
    {
        TaskParser taskParser = new TaskParser();
        _course = taskParser.Parse(courseDocument);
        _tasks = _course.tasks;
    }

    public int Id {
        get { return _course.id; }
    }

    public float CourseTime
    {
        get { return _course.timeLimit; }
    }

    /// <summary>
    /// Falls back to Average when the course has no weather element.
    /// </summary>
    public WeatherType Weather {

        get { 
            WeatherType weather = WeatherType.Average;
        
            if(_course.weather != null)
            {
                weather = (WeatherType)Enum.Parse(typeof(WeatherType), _course.weather.type);
            }
        
            return weather;
        }
    }

    /// <summary>
    /// Returns the first task in document order, so the course needs at least one task.
    /// </summary>
    public Task GetNewTask {
        get { return _course.tasks[0]; }
    }
        
}

public class Objectves : MonoBehaviour {
	
}

public class Spawner : MonoBehaviour {

    public GameObject[] spawnable;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Returns a new instance of the first prefab named spawnName, placed at the given position and
    /// rotation, or null if no prefab matches.
    /// </summary>
    public GameObject Spawn(string spawnName, Transform place)
    {
        foreach (GameObject spawn in spawnable)
        {
            if (spawnName == spawn.name)
            {
                return (GameObject)Instantiate(spawn, place.position, place.rotation);
            }
        }

        return null;
    }
}
