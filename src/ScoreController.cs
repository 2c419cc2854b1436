/*
 * Keeps a log of ScoringData entries and derives counts and point sums from it per
 * ScoringObjectType.
 */
using System.Collections.Generic;

public class ScoreController {
	private float score;
	private List<ScoringData> _scoringDataPool;


	public ScoreController(){
		_scoringDataPool = new List<ScoringData>();
	}
	
	
	public void AddPoints(ScoringData data){
		_scoringDataPool.Add(data);
		score += data.GetPoints;
	}	
	
	public void SubsPoints(ScoringData data){
		_scoringDataPool.Add(data);
		score -= data.GetPoints;
	}
	
	public int CountObjectsByType(ScoringObjectType type){
		int count = 0;
		foreach(ScoringData data in _scoringDataPool){
			if(data.GetScoreType == type){
				count++;
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Sums raw points regardless of isBonus, so penalty entries count as positive here.
	/// </summary>
	public int PointsByType(ScoringObjectType type){
		int points = 0;
		foreach(ScoringData data in _scoringDataPool){
			if(data.GetScoreType == type){
				points += data.GetPoints;
			}
		}
		
		return points;
	}
	
	/// <summary>
	/// Recomputed from the log: bonus entries add and others subtract, whichever of AddPoints or
	/// SubsPoints logged them. For example, a 50 bonus and a 20 penalty give 30.
	/// </summary>
	public int TotalPoints{
		get{
			int totalPoints = 0;
			foreach(ScoringData data in _scoringDataPool){
				if(data.isBonus){
					totalPoints += data.GetPoints;
				}else{
					totalPoints -= data.GetPoints;
				}
			}
			return totalPoints;
		}
	}

}
