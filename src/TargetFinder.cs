/*
 * Each frame, once a Truck instance exists, gives its transform to this object's CarCameras if
 * that camera has no target yet.
 */
using UnityEngine;

public class TargetFinder : MonoBehaviour 
{
    private CarCameras _cameraController;
    
	void Start () 
	{
	    _cameraController = GetComponent<CarCameras>();
	}
	
	void Update () 
	{
	    Truck target = Truck.instance;
        if (target != null)
        {
            if (_cameraController.mtarget == null)
            {
                _cameraController.mtarget = Truck.instance.transform;
            }            
        }
	}
}
