/*
 * Has no behaviour; Start and Update are empty.
 */
using UnityEngine;

public class TouchRotation : MonoBehaviour
{
	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
