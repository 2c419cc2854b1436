using UnityEngine;

/// <summary>
/// A nice script to get the center of the road for a car.
/// </summary>
public class TestRoad : MonoBehaviour
{
    // Public

    /// <summary>
    /// The vehicle which will follow the center of the road.
    /// </summary>
    public GameObject vehicle;

    // Private

    private float _speed;
    private Vector3[] _wayPoints;
    private int _curPointIndex;
    private Vector3 _vehiclePosition, _vehicleDestination;
    private bool _isGenerated;

    // Start is called before the first frame update
    private void Start()
    {
        _speed = 15.5f;
        _vehiclePosition = vehicle.transform.position;
    }

    private void FixedUpdate()
    {
        // Built once; rightVecs needs at least the length of leftVecs.
        if (!_isGenerated)
        {
            var leftVecs = GetComponent<RoadObjectScript>().leftVecs;
            var rightVecs = GetComponent<RoadObjectScript>().rightVecs;
            // 0.85 puts each point 85% of the way from the left edge to the right.
            var offsetValue = .85f;

            _wayPoints = new Vector3[GetComponent<RoadObjectScript>().leftVecs.Length];

            for (var i = 0; i < leftVecs.Length - 1; i++)
            {
                // The "Lerp" makes the line centered between both roads...
                Debug.DrawLine(Vector3.Lerp(leftVecs[i], rightVecs[i], offsetValue),
                    Vector3.Lerp(leftVecs[i + 1], rightVecs[i + 1], offsetValue), Color.red, 1.5f);

                // way points? get the positions of them -->
                _wayPoints[i] = Vector3.Lerp(leftVecs[i + 1], rightVecs[i + 1], offsetValue);

                // In order to help you visualize where are the road sides currently, I added these two Debugs for you.
                // DEBUGS -->
                Debug.DrawLine(leftVecs[i], leftVecs[i + 1], Color.green, .5f);
                Debug.DrawLine(rightVecs[i], rightVecs[i + 1], Color.yellow, .5f);
            }

            _isGenerated = true;
            _curPointIndex = 0;
        }

        if (_wayPoints != null)
        {
            // The target moves on every physics step, whether or not the vehicle has reached it.
            _curPointIndex++;

            // With 10 points the index stays 0 to 7, so targets are slots 1 to 8; slot 9, left
            // unfilled by the loop, is never read.
            if (_curPointIndex + 1 > _wayPoints.Length - 2)
            {
                _curPointIndex = 0;
            }

            // Here deltaTime is the fixed step; at 0.02 s the vehicle covers 31% of the remaining
            // gap.
            _vehiclePosition = Vector3.Lerp(_vehiclePosition, _wayPoints[_curPointIndex + 1],
                _speed * Time.deltaTime);
            vehicle.transform.position = _vehiclePosition;

            vehicle.transform.LookAt(_wayPoints[_curPointIndex + 1]);
        }
    }

    // Public Funcs

    /// <summary>
    /// Simply get the way points of your road.
    /// </summary>
    public Vector3[] GetRoadWayPoints => _wayPoints;
}
