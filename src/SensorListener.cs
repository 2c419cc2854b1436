/*
 * Every frame, saves the attached UISlider's value as the sensitivity preference.
 */
using UnityEngine;

public class SensorListener : MonoBehaviour
{
	void Start()
	{
		float sens = PlayerPrefs.GetFloat(GameParameters.SENSIVITY);
	}

	void Update()
	{
		float sens = GetComponent<UISlider>().value;
		PlayerPrefs.SetFloat(GameParameters.SENSIVITY, sens);
	}
}
