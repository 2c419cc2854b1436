/*
 * Spawns and drives the weather effect for a mission. SetWeather replaces the previous effect with
 * instances of the matching prefabs, parented here. PlayWeather starts the current effect, or logs
 * an error when none is set. SetTarget passes a target on to the current weather.
 */
using UnityEngine;

public class WeatherManager : MonoBehaviour
{
    public Weather [] weathers;

    private Weather _currentWeather;
    private GameObject _weatherObject;

	void Start () 
    {
	    
	}
	
	void Update () 
    {
	    
	}

    public void SetWeather(WeatherType type)
    {
        // The previous weather is removed; all matching entries are spawned, and the last one
        // becomes current.
        Destroy(_weatherObject);
        foreach (var weather in weathers)
        {
            if (weather.type == type)
            {
                _weatherObject = (GameObject)Instantiate(weather.gameObject);
                _weatherObject.transform.parent = transform;
                _currentWeather = _weatherObject.GetComponent<Weather>();
            }

        }
    }

    public void PlayWeather ()
    {
        if (_currentWeather == null)
        {
            Debug.LogError ("WeatherManager -> PlayWeather -> Weather is not set!");
            return;
        }

        _currentWeather.Play();
    }

    public GameObject SetTarget
    {
        set
        {
            // Without a current weather, the value is dropped.
            if (_currentWeather != null)
            {
                _currentWeather.SetTarget = value;
            }
        }
    }
}
