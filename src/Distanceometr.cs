/*
 * Estimates how much road is left ahead of this object. SetRoad must come first, then
 * CalculateStart, which picks a direction and allocates _wayPoints. CalculatePath then fills the
 * waypoints with midpoints between the left and right road edges. FindRestDistance finds the
 * segment the object is on and sums the remaining lengths into the value read through GetDistance.
 */
using UnityEngine;

public class Distanceometr : MonoBehaviour {

	GameObject _vehicle;
	RoadObjectScript _road;	

	Vector3[] _left, _right, _wayPoints;

	int _curPointIndex;
	float _totalDistanceRest;

	Vector3 _startPoint;
	public bool driveFromEnd {get; private set;}

	// Use this for initialization
	void Start () {
		_vehicle = gameObject;	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	}

	/// <summary>
	/// Chooses the direction by comparing the distances to the first and last left-edge points; a
	/// tie counts as driving from the end.
	/// </summary>
	public void CalculateStart()
	{
		_left = _road.leftVecs;
		_right = _road.rightVecs;
		_wayPoints = new Vector3 [_road.leftVecs.Length];
		for (int i = 0; i < _left.Length - 1; i++) {
			if(Vector3.Distance(transform.position, _left[0]) < Vector3.Distance(transform.position, _left[_left.Length-1]))
			{
				driveFromEnd = false;
				_startPoint = _left[0];
			}
			else
			{
				driveFromEnd = true;
				_startPoint = _left[_left.Length-1];
			}
		}
				
	}

	public void CalculatePath(){
		if(driveFromEnd)
		{
			int n = 0;
			// Reverse fill: with 4 edge points, i=3,2,1 writes midpoints 2,1,0 into slots 1,2,3,
			// so slot 0 stays Vector3.zero.
			for (int i = _left.Length-1; i > 0; i--) {
				n++;
				_wayPoints[n] = Vector3.Lerp(_left[i-1], _right[i-1],0.5f);
			}
		}
		else{
				// Forward fill: with 4 points, slots 0,1,2 get midpoints 1,2,3, so the last slot
				// stays Vector3.zero.
				for (int i = 0; i < _left.Length - 1; i++) {
					
					_wayPoints [i] = Vector3.Lerp (_left [i+1], _right [i+1], 0.5f);
					
				}
		}
	}

	public void FindRestDistance(int accuracy){
		_totalDistanceRest = 0f;
		bool _isBehind = false;

		float m = 0;
		float n = 0;
		Vector3 vP = transform.position;

		// Only indices that are multiples of accuracy are checked, so accuracy 3 checks segments
		// 3, 6, 9 and so on. An accuracy of 0 makes the modulo throw.
		for (int i = 1; i < _wayPoints.Length - 1; i++) {

			if(i % accuracy == 0){
				
				Vector3 s = _wayPoints[i];
				Vector3 e = GetNextPoint(i + accuracy);
				
				//-----lengths
				float a = Vector3.Distance(s, e);
				
				if(_isBehind){//Pasted section. Add all remaining distanceы
					
					_totalDistanceRest += a;
					Debug.DrawLine(s, new Vector3(s.x, s.y + i/10, s.z));
				}
				else{
					
					m = Vector3.Distance(vP, e);
					n = Vector3.Distance(vP, s);
					
					
					//------area
					float p = (a+m+n)/2;
					// Heron's formula gives the triangle area, and 2·area/a is the object's
					// distance to the line through s and e.
					float distanceToLine = (2/a)*Mathf.Sqrt(p*(p - a)*(p - n)*(p - m));
					if(distanceToLine <= _road.roadWidth/2){
						
						//-----angle between start - end
						float angel2to3 = (Mathf.Pow(a, 2) - Mathf.Pow(m, 2) + Mathf.Pow(n, 2))/(2*a*n);
						
						if(Mathf.CeilToInt(angel2to3) == 0){					
							_isBehind = true;
							_totalDistanceRest = m;
							
							Debug.DrawLine(s, new Vector3(s.x, s.y + i, s.z), Color.green);
							Debug.DrawLine(e, new Vector3(e.x, e.y + i, e.z), Color.red);
						}
					}
				}	
				
			}
		}
	}

	/// <summary>
	/// Clamps to the second-to-last index, so with 10 waypoints a request for 12 returns waypoint
	/// 8.
	/// </summary>
	Vector3 GetNextPoint(int nextIndex){
		Vector3 toReturn;
		if( nextIndex <= _wayPoints.Length - 2)
		toReturn = _wayPoints [nextIndex];
		else
			toReturn = _wayPoints [_wayPoints.Length -2];
		return toReturn;
	}

	public float GetDistance {
		get {
			return _totalDistanceRest;
		}
	}

	public RoadObjectScript SetRoad {
		set {
			_road = value;
		}
	}

	/// <summary>
	/// Replaces the array that CalculatePath and FindRestDistance work on.
	/// </summary>
	public Vector3[] SetWaypoints {
		set {
			_wayPoints = value;
		}
	}

}
