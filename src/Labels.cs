/*
 * Holds three public static string labels that can be reassigned.
 */
using UnityEngine;

public class Labels : MonoBehaviour
{
	public static string ACCELEROMETER = "Accelerometer";
	public static string BUTTONS = "Buttons";
	public static string STEER = "Steer";
	
	
}
