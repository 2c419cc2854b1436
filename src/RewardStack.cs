/*
 * At start, shows the filled reward and scale-animates it when the current points reach
 * pointsPercentLimit percent of the configured maximum.
 */
using UnityEngine;

public class RewardStack : MonoBehaviour
{
	public int pointsPercentLimit;
	public GameObject filledReward;
	private float _points;
	private float _maxPoints;

	private void Start()
	{
		GetPoints();
		
		// For example, 45 of 60 points gives 75, which meets a limit of 75.
		float percent = _points/_maxPoints * 100;
		if(percent >= pointsPercentLimit){
			filledReward.SetActive(true);
			iTween.ScaleFrom(filledReward, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.7f, "easeType", iTween.EaseType.easeOutBack));
		     
		}
	}

	private void GetPoints()
	{
		if(CourseController.instance){
			_points = CourseController.instance.Points;
			_maxPoints = Config.maxPoints;
		}
	}

	void Update()
	{
	}
}
