/*
 * A two-state button. OnClick flips toggled and raises ToggleEvent with the button itself as
 * sender, while Toggle sets the state without raising the event. Update shows stateOn or stateOff
 * every frame based on toggled, so a state set from code appears on the next frame. Either object
 * may be left unassigned.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour
{
    public delegate void EventHandler(object sender);
    public event EventHandler ToggleEvent;

    public bool toggled;
    public GameObject stateOn;
    public GameObject stateOff;
    void Start ()
    {
	
    }
	
    void Update ()
    {
        if (toggled)
        {
            if (stateOn)
            {
                stateOn.SetActive(true);
            }
            if (stateOff)
            {
                stateOff.SetActive(false);
            }
        }
        else
        {
            if (stateOn)
            {
                stateOn.SetActive(false);
            }
            if (stateOff)
            {
                stateOff.SetActive(true);
            }
        }
    }

    void OnClick ()
    {
        toggled = !toggled;
        OnToggleSwitch ();
    }

    protected virtual void OnToggleSwitch ()
    {
        if (ToggleEvent != null)
            ToggleEvent (this);
    }

    public void Toggle (bool state)
    {
        toggled = state;
    }
}
