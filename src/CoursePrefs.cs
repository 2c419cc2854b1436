/*
 * Holds six string constants named after course elements as public static fields, with no
 * behaviour.
 */
using UnityEngine;

public class CoursePrefs : MonoBehaviour {
	public static string PLAYER = "Player";
	public static string ROAD = "Road";
	public static string TERRAIN = "Terrain";
	public static string TRAFFIC = "Traffic";
	public static string OBSTACLES = "Obstacles";
	public static string DECOR = "Decor";
}
