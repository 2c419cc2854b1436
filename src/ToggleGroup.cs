/*
 * Makes its buttons act as one choice: when any button in group is clicked, every other one is set
 * off through Toggle, which raises no further events.
 */
using UnityEngine;

public class ToggleGroup : MonoBehaviour
{
    public ToggleButton [] group;

	void Start () 
	{
        foreach (var t in group)
        {
            t.ToggleEvent += UpdateGroup;
        }
	}
	
	void Update () 
	{
	
	}

    void UpdateGroup(object sender)
    {
        Debug.Log(sender);
        foreach (var t in group)
        {
           if (sender != t)
           {
               t.Toggle(false);
           }
        }
    }
}
