/*
 * Writes score figures into the UILabel components of the assigned counter objects through
 * set-only properties. Counts are shown as plain numbers, money values get a " $" suffix, and time
 * bonuses are formatted by DoFormat with an " s" suffix. It also activates a pass or fail sign and
 * plays small or big hit sounds through this object's AudioSource.
 */
using System;
using UnityEngine;

public class ScoreUIController : MonoBehaviour {
	public GameObject totalCounter;
	public GameObject conesHitCounter;
	public GameObject obstaclesHitCounter;
	public GameObject carsHitCounter;
	public GameObject firstArrivalCounter;
	public GameObject secondArrivalCounter;
	public GameObject timeBonusCounter;
	public GameObject secondTimeBonusCounter;		
	public GameObject bordersHitCounter;
	public GameObject rolloversHitCounter;

	public GameObject conesPointsCounter;
	public GameObject obstaclesPointsCounter;
	public GameObject carsPointsCounter;	
	public GameObject firstRidePointsCounter;
	public GameObject secondRidePointsCounter;	
	public GameObject timeBonusPointsCounter;
	public GameObject secondTimeBonusPointsCounter;	
	public GameObject bordersPointsCounter;
	public GameObject rolloversPointsCounter;	

	//знаки
	public GameObject passSign;
	public GameObject notPassSign;
	
	public AudioClip smallHit;
	public AudioClip bigHit;

	void Start(){
	
	}
	
	void Update () {
	
	}


	public float TotalCountToBucks {
		set {
			// Each setter looks up the UILabel on every call, so every counter object must be
			// assigned and carry one; otherwise the text assignment throws a
			// NullReferenceException.
			totalCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}


	public int ConesHitCount {
		set {
			conesHitCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public int ObstaclesHitCount {
		set {
			obstaclesHitCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public int CarsHitCount {
		set {
			carsHitCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public float FirstTimeBonus {
		set {
			timeBonusCounter.GetComponent<UILabel>().text = DoFormat(value) + " s";
		}
	}

	public float SecondTimeBonus {
		set {
			secondTimeBonusCounter.GetComponent<UILabel>().text = DoFormat(value) + " s";
		}
	}	

	public int BordersHitCount {
		set {
			bordersHitCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public int RolloversHitCount {
		set {
			rolloversHitCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}



	/// <summary>
	/// Formats with one decimal place, so 12.34 becomes "12.3". The decimal separator follows the
	/// current culture, since no format provider is passed.
	/// </summary>
	public string DoFormat (double myNumber)
	{
		var s = string.Format("{0:0.0}", myNumber);
		if (s.EndsWith("00")) {
			return ((int)myNumber).ToString();
		} else {
			return s;
		}
	}


	/// <summary>
	/// Float values print with default ToString formatting, so a point value of 12.5 keeps its
	/// fraction.
	/// </summary>
	public float ConesPointsCount {
		set {
			conesPointsCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public float ObstaclesPointsCount {
		set {
			obstaclesPointsCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public float CarsPointsCount {
		set {
			carsPointsCounter.GetComponent<UILabel>().text = value.ToString();
		}
	}
	
	public float BordersPointsCount {
		set {
			bordersPointsCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}
	
	public float RolloversPointsCount {
		set {
			rolloversPointsCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}	
	
	public float FirstTimeBonusPoints {
		set {
			timeBonusPointsCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}

	
	public float SecondTimeBonusPoints {
		set {
			secondTimeBonusPointsCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}
	
	public float FirstRideBonusPoints {
		set {
			firstRidePointsCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}

	
	public float SecondRideBonusPoints {
		set {
			secondRidePointsCounter.GetComponent<UILabel>().text = value.ToString() + " $";
		}
	}	
	
	
	
	//знаки
	public void ShowLevelCompleteSign(bool pass){
		if(pass){
			passSign.SetActive(true);
		}else{
			notPassSign.SetActive(true);
		}
	}
	
	public void PlaySmallHit(){
		// audio is Unity's legacy shortcut to this object's AudioSource. PlayOneShot lets hit
		// sounds overlap without replacing a clip that is already playing.
		audio.PlayOneShot(smallHit);
	}
	
	public void PlayBigHit(){
		audio.PlayOneShot(bigHit);
	}
	

}
