using UnityEngine;
using System;
using System.Timers;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Player truck. Tracks hit points, the wreck and tip-over state and the trailer hookup, and raises
/// the scoring events. Start sets the static instance.
/// </summary>
public class Truck : MonoBehaviour
{
	public delegate void DamageEventHandler(ScoringData scoringData);
    public delegate void PickupEventHandler();
    public delegate void FellDownEventHandler(ScoringData scoringData);

    public event DamageEventHandler DamageEvent;
    public event PickupEventHandler PickupEvent;
	public event FellDownEventHandler FellDownEvent;

	//singletone
	public static Truck instance;

	//public health
	public float maxHitPoints = 100.0f;
	public float hitPoints = 100.0f;
	//how high truck can turn before it fell and down
	public float safeTurnAngle = 30.0f;
	public float damageResistance = 4.0f;//higher = more damage on hit
	public GameObject smoke;//damage effect, on when truck have been almoast wreceked
	public bool immortal = false;

	//public for White police car
	public GameObject flashingLight;
	public AudioClip siren;

	//private variables
	private HookStateTransiever _hookJack;
	private Drivetrain _drivetrain;
	private bool _hookedUp = false;
	private bool _wrecked = false;
	private bool _couldBeFellDown = false;
	private bool _fellDown = false;

	private Timer _hitTimer;
	private float _hitTimeoutLimit;
	private ArrayList _countedScoreIds;
	private ArrayList _countedScoreObjects;

	//police Truk, white
	private AudioSource _sirenSound;
	
	// Use this for initialization
	void Start () 
	{
		_hitTimer = new Timer();
		// The 2-second cooldown between counted hits. OnCollisionEnter uses it.
		_hitTimer.SetTimeLimit = 2.0f;

		_countedScoreIds = new ArrayList();

		instance = this;
        _drivetrain = GetComponent<Drivetrain>();
		hitPoints = maxHitPoints;
		
		if (siren != null)
		{
			InitSiren();
		}
	}

	void OnEnable ()
	{
		// OnEnable runs before Start. The hook is looked up again on each enable.
		_hookJack = GetComponentInChildren<HookStateTransiever>();
		
		if (_hookJack != null)
		{
			_hookJack.Carrier = gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_wrecked == true) 
		{
			Wreck();
			return;
		}
		
		if (_hookJack != null)
		{
			if (_hookedUp == false)
			{
				if (_hookJack.Connected == true)
				{
					CatchCargo();
				}
			}
			else
			{
				// When the hook reports it is disconnected, the cargo is detached and the rest of
				// Update is skipped for this frame only.
				if (_hookJack.Connected == false)
				{
					DetachCargo();
					return;
				}
			}
		}
		
		// Smoke turns on below 30 hit points. Only Restore turns it off.
		if (hitPoints < 30.0f)
		{
			smoke.SetActive(true);
		}
		
		// Because of rounding, anything under 0.5 hit points counts as wrecked. From then on
		// Update only calls Wreck.
		if (Mathf.RoundToInt(hitPoints) <= 0)
		{
			_wrecked = true;
		}
		
		//try to track if truck have been fell down
        Vector3 euler = gameObject.transform.rotation.eulerAngles;
		
		if (_couldBeFellDown == false)
		{
            // Euler z runs from 0 to 360, so 70 to 290 means the truck has rolled more than 70
            // degrees either way.
            if ((euler.z > 70 && euler.z < 290))
			{
				_couldBeFellDown = true;
				// Started by name so that StopCoroutine("FellDown") can cancel it. The two strings
				// must match.
				StartCoroutine("FellDown");
				Debug.Log ("Could be Fell");
			}
		}
		else
		{
			if (euler.z < 70 && euler.z >= 0 || euler.z < 360 && euler.z > 290)
			{
				_couldBeFellDown = false;
				StopCoroutine("FellDown");
				Debug.Log ("Actualy no a Fell");
			}
		}
		
		//timer
		if (_hitTimer.Ticking == true)
		{
			_hitTimer.Tick();
		}
	}
	
	protected virtual void OnHit(ScoringData scoringData)
	{
		DamageEventHandler handler = DamageEvent;
		if (handler != null) handler(scoringData);
	}

	protected virtual void OnPickup()
	{
		PickupEventHandler handler = PickupEvent;
		if (handler != null) handler();
	}
	
	protected virtual void OnFellDown(ScoringData scoringData)
	{
		FellDownEventHandler handler = FellDownEvent;
		if (handler != null) handler(scoringData);
	}

	/// <summary>
	/// After 7 seconds on its side, the truck is set upright and FellDownEvent is raised with the
	/// high penalty.
	/// </summary>
	IEnumerator FellDown()
	{
		yield return new WaitForSeconds(7.0f);
		transform.rotation = Quaternion.Euler(Vector3.zero);
		_fellDown = true;
		
		ScoringData scoringData = new ScoringData(Config.highPenalty, ScoringObjectType.FellDown, false);
		OnFellDown(scoringData);
		Debug.Log ("Fell down");
	}
	
	public void CatchCargo()
	{
		_hookedUp = true;
		OnPickup();
		Debug.Log ("Truck > Trailer catch");
	}

    private void DetachCargo()
	{
        Destroy(GetComponent<CharacterJoint>());
        _hookedUp = false;
		_hookJack = null;
        Debug.Log("Truck > Trailer detached");
	}
	
	private void Wreck()
	{
		// Disabling the Drivetrain stops driving. This runs every frame while the truck is
		// wrecked.
		_drivetrain.enabled = false;
		smoke.particleSystem.maxParticles = 1000;
		smoke.particleSystem.startColor = Color.black;
		smoke.particleSystem.startSize = 30.0f;
	}
	
	/// <summary>
	/// Every collision costs hit points unless the truck is immortal. Only ScoringObject hits raise
	/// DamageEvent, and always with low-penalty Border data.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
		TakeDamage(collision.relativeVelocity.magnitude);
		
		//try to add score
		ScoringObject so = collision.gameObject.GetComponent<ScoringObject>();
		if (so != null)
		{
			ScoringData scoringData = new ScoringData(Config.lowPenalty, ScoringObjectType.Border, false);
            bool alreadyCounted;
			if (_countedScoreIds.Contains(so.GetId) == true)
			{
                alreadyCounted = true;
			}
			else
			{
				alreadyCounted = false;
				
				// Borders are never recorded, so they can score repeatedly.
				if (so.type != ScoringObjectType.Border)
				{
					_countedScoreIds.Add(so.GetId);
				}
			}
			
			// A cone scores only on its first hit.
			if (so.type == ScoringObjectType.Cone && alreadyCounted == true)
			{
				//don't count if already hit
				return;
			}
			
			// Within the window after a counted hit, border hits and repeat hits are ignored. A
			// new object restarts the window.
			if (_hitTimer.Ticking == true)
			{
				if (so.type == ScoringObjectType.Border)
				{
					//ignore border hits
					return;
				}
				
				if (alreadyCounted == true)
				{
					//ignore the same object
					return;
				}
				
				//try to hit new object
				Debug.Log("Truck > OnCollisionEnter > Hit new object");
				//reset timer
				_hitTimer.Reset();
			}
			
			//count the hit
			Debug.Log("Truck > OnCollisionEnter > Hit object after timeout > ID = " + so.GetId + ", Type = " + so.GetScoreType);
			//start timer for new hit
			_hitTimer.StartTimer();
			
			//raise new damage event
	        OnHit(scoringData);
		}
	}
	
	private void TakeDamage(float velocity)
	{
		if (immortal) return;
		// Example: a relative speed of 20 with resistance 4 removes 5 points.
		hitPoints -= velocity / damageResistance;
		hitPoints = Mathf.Clamp(hitPoints, 0.0f, maxHitPoints);
	}
	
	//properties
	public bool Wrecked
	{
		get { return _wrecked; }
	}

	public bool FallDown
	{
		get { return _fellDown; }
	}

	public float HitPoints
	{
		get { return hitPoints; }
	}
    
	public bool HookedUp
	{
		get { return _hookedUp; }
	}

	private void InitSiren()
	{
		GameObject sirenSoundGO = new GameObject();
		sirenSoundGO.transform.parent = transform;
		_sirenSound = sirenSoundGO.AddComponent<AudioSource>();
		_sirenSound.clip = siren;
		_sirenSound.loop = true;
		_sirenSound.volume = 0.5f;
	}

	public void SwitchSiren()
	{
		// The sound toggles only if a clip was set at Start. The light toggles either way, so
		// flashingLight must be assigned.
		if (_sirenSound != null && _sirenSound.isPlaying == false)
		{
			_sirenSound.Play();
		}
		else if (_sirenSound != null)
		{
			_sirenSound.Stop();
		}
		
		flashingLight.SetActive(!flashingLight.activeSelf);
	}

	
    public void Restore()
    {
        smoke.particleSystem.maxParticles = 300;
        smoke.particleSystem.startColor = Color.gray;
        smoke.particleSystem.startSize = 2.5f;
        smoke.SetActive(false);

        _couldBeFellDown = false;
        _hookedUp = false;
        _fellDown = false;
        _wrecked = false;
        _drivetrain.enabled = true;

        hitPoints = maxHitPoints;
    }
}
