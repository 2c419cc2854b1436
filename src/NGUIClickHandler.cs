/*
 * Mirrors NGUI's press events into the pressed flag, which MobileControllerAdapter polls every
 * time it reads input.
 */
using UnityEngine;

public class NGUIClickHandler : MonoBehaviour
{ 
	public bool pressed;

    private void OnPress(bool isDown)
	{
		pressed = isDown;
	}

    private MobileControllerAdapter _truckController;

    private void Update()
	{
        if (Truck.instance != null)
        {
            _truckController = Truck.instance.gameObject.GetComponent<MobileControllerAdapter>();
        }
	}
}
