/*
 * Moves its object along a road, on the centre line or on any lane between the road's edges. Start
 * blends road.leftVecs and road.rightVecs into one waypoint per road point. LateUpdate then
 * advances a distance counted in waypoints, places the object between the two waypoints around it
 * (lifted by yOffset) and turns it toward the waypoint two ahead. Pause and Resume only set the
 * flag that LateUpdate checks.
 */
using UnityEngine;

public class EasyRoadDriver : MonoBehaviour
{

    public float speed = 50;
    public RoadObjectScript road;
    public float offset = 0.5f;
    public float yOffset = 0.5f;
    public bool driveFromEnd;

    private GameObject _vehicle;
    private Vector3[] _wayPoints;
    private int _curPointIndex;

    private Vector3 _vehiclePosition;
    private Vector3 _vehicleDestination;
    private Vector3[] _left;
    private Vector3[] _right;

    private float _distance;
    private bool _pause;

	void Start () 
    {
        _vehicle = gameObject;
        _left = road.leftVecs;
	    _right = road.rightVecs;
        _wayPoints = new Vector3[road.leftVecs.Length];
        CalculatePath ();
        _curPointIndex = 0;
    }
	
	void Update () 
    {

	}

    void CalculatePath()
    {
        // offset is the Lerp factor across the road: 0 gives the left edge, 1 the right edge and
        // 0.5 the middle.
        if (driveFromEnd)
        {
            int k = 0;
            // Fills every slot with the road reversed.
            for (int i = _left.Length - 1; i >= 0; i--)
            {
                _wayPoints[k] = Vector3.Lerp(_left[i], _right[i], offset);
                k ++;
            }
        }
        else
        {
            for (int i = 0; i < _left.Length; i++)
            {
                _wayPoints[i] = Vector3.Lerp(_left[i], _right[i], offset);
            }
        }
    }

    public void Pause ()
    {
        _pause = true;
    }

    public void Resume ()
    {
        _pause = false;
    }

    void LateUpdate()
    {
        if (_wayPoints != null && !_pause)
        {
            // One unit of _distance is one waypoint segment, so speed 50 at a 0.02 s frame
            // advances one waypoint per frame.
            _distance = _distance + Time.deltaTime * speed;
            _curPointIndex = Mathf.FloorToInt(_distance);

            // Looping restarts at the first waypoint and drops the fraction. With 10 waypoints,
            // index 8 still blends waypoints 8 and 9, while index 9 resets to 0.
            if (_curPointIndex > _wayPoints.Length - 2)
            {
                _distance = 0;
                _curPointIndex = 0;
            }

            Vector3 vecPos = new Vector3(_wayPoints[_curPointIndex].x, _wayPoints[_curPointIndex].y + yOffset, _wayPoints[_curPointIndex].z);
            Vector3 vecPos2 = new Vector3(_wayPoints[_curPointIndex + 1].x, _wayPoints[_curPointIndex + 1].y + yOffset, _wayPoints[_curPointIndex + 1].z);

            _vehiclePosition = Vector3.Lerp(vecPos, vecPos2, _distance - _curPointIndex);
            _vehicle.transform.position = _vehiclePosition;

            Vector3 vecPos3 = new Vector3(_wayPoints[Mathf.Clamp(_curPointIndex + 2, 0, _wayPoints.Length - 1)].x, _wayPoints[Mathf.Clamp(_curPointIndex + 2, 0, _wayPoints.Length - 1)].y + yOffset, _wayPoints[Mathf.Clamp(_curPointIndex + 2, 0, _wayPoints.Length - 1)].z);
            _vehicle.transform.LookAt(vecPos3);
        }
    }
}
