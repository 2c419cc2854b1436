/*
 * Loads the sound, input-mode and sensitivity settings from PlayerPrefs into the UI controls at
 * start. After that, it writes the controls' state back every frame and pauses audio when sounds
 * are off. The static instance refers to the most recently started controller.
 */
using System;
using UnityEngine;

public class SettingsController : MonoBehaviour
{
	public ToggleButton musicToggle;
	public ToggleButton soundToggle;
	public ToggleButton accelToggle;
	public ToggleButton buttonsToggle;
	public UISlider sensivitySlider;
	public bool music;
	public bool sounds;
	public bool virtualInput;
	private float _sensivityValue;
	
	public static SettingsController instance;
	
	private void Start()
	{
		instance = this;
		
		int isFirstRun = PlayerPrefs.GetInt(GameParameters.FIRSTRUN);
		// GetInt returns 0 when the key is absent, so a fresh install writes the defaults once and
		// sets FIRSTRUN to mark them as written.
		if(isFirstRun == 0){
			PlayerPrefs.SetInt(GameParameters.FIRSTRUN, 1);
			PlayerPrefs.SetFloat(GameParameters.SENSIVITY, 0.5f);
			PlayerPrefs.SetInt(GameParameters.SOUNDS, 1);
			PlayerPrefs.SetInt(GameParameters.VIRTUALINPUT, 1);
			
			buttonsToggle.Toggle(true);
			
		} else {
			sensivitySlider.value = PlayerPrefs.GetFloat(GameParameters.SENSIVITY);
			sounds = Convert.ToBoolean(PlayerPrefs.GetInt(GameParameters.SOUNDS));
			virtualInput = Convert.ToBoolean(PlayerPrefs.GetInt(GameParameters.VIRTUALINPUT));
			
			buttonsToggle.Toggle(virtualInput);
			accelToggle.Toggle(!virtualInput);
			soundToggle.Toggle(sounds);
		}
	}

	private void Update()
	{
		sounds = soundToggle.toggled;
		virtualInput = buttonsToggle.toggled;
		_sensivityValue = sensivitySlider.value;
		
		PlayerPrefs.SetInt(GameParameters.VIRTUALINPUT, Convert.ToInt32(virtualInput));
		PlayerPrefs.SetFloat(GameParameters.SENSIVITY, _sensivityValue);
		PlayerPrefs.SetInt(GameParameters.SOUNDS, Convert.ToInt32(sounds));
		// Applies the sound toggle every frame; turning sound off pauses all audio through the
		// global AudioListener.
		AudioListener.pause = !sounds;
	}

	public float Sensivity {
		get { return _sensivityValue; }
	}
}
