/*
 * On Awake, makes the object active only on the chosen platform, or only on other platforms if
 * show is false.
 */
using UnityEngine;

public class PlatformSpecific : MonoBehaviour
{
	public RuntimePlatform platform;
	public bool show = true;
	
	private void Awake()
	{
	
		if (Application.platform == platform) {
			gameObject.SetActive(show);
		}
		else {
			gameObject.SetActive(!show);
		}
		
	}
}
