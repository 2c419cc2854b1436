/*
 * Snaps this object onto its target every physics step. Start sets the target to the player and
 * overwrites any earlier SetTarget value.
 */
using UnityEngine;
using System.Timers;

public class PrecipitationBehavior : MonoBehaviour
{
    private GameObject _target;

	// Use this for initialization
	void Start () 
	{
        _target = GameController.instance.Player;
	}
	
	void FixedUpdate () 
	{
        if (_target != null)
        {
            transform.position = _target.transform.position;
        }
	}

	public GameObject SetTarget
	{
        set { _target = value; }
	}
}
