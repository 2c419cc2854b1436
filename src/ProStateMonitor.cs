/*
 * At start, flips each listed screen's active state once.
 */
using UnityEngine;

public class ProStateMonitor : MonoBehaviour
{
	public GameObject[] screens;
	
	private void Start()
	{
		foreach (GameObject screen in screens) {
			screen.SetActive(!screen.activeSelf);
		}
	}

	void Update()
	{
	}
}
