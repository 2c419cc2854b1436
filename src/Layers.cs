/*
 * Holds three Unity layer indices as static ints for layer checks.
 */
using UnityEngine;

public class Layers {
	public static int TRUCK = 8;
	public static int VIHECLE = 9;
	public static int ROAD = 14;
}
