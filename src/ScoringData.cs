/*
 * Immutable record of one scoring event: its points, its object type, and whether it is a bonus,
 * which ScoreController.TotalPoints uses to decide between adding and subtracting.
 */
using UnityEngine;

public class ScoringData {
	private int _points;
	private ScoringObjectType _type;
	private bool _bonus;

	
	public ScoringData(int points, ScoringObjectType type, bool bonus){
		_points = points;
		_type = type;
		_bonus = bonus;
	}
	
	public int GetPoints{
		get{
			return _points;
		}
	}

	
	public ScoringObjectType GetScoreType{
		get{
			return _type;
		}
	}	
	
	
	public bool isBonus{
		get{
			return _bonus;
		}
	}
}
