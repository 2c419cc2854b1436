/*
 * Keeps the camera at a fixed offset from target: each LateUpdate places it at the target position
 * plus delta plus offset, but skips frames while an iTween component is on the camera.
 * ChangeTarget swaps the target and tweens the camera to the new position over two seconds, and
 * the early return stops LateUpdate from overriding that tween. Start and LateUpdate also measure
 * the squared horizontal (XZ) distance to the target.
 */
using System.Linq.Expressions;
using UnityEngine;

public class CameraBehavior : MonoBehaviour
{
	public GameObject target;
    public Vector3 offset;
	public Vector3 delta;

    private float _2Ddelta;

	void Start () 
    {
	    Vector2 a = new Vector2 (target.transform.position.x, target.transform.position.z);
        Vector2 b = new Vector2(transform.position.x, transform.position.z);

        _2Ddelta = Mathf.Abs((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}
	
	void LateUpdate () 
    {
        if (GetComponent<iTween>() != null) return;

        Vector2 a = new Vector2(target.transform.position.x, target.transform.position.z);
        Vector2 b = new Vector2(transform.position.x, transform.position.z);

        float delta2Dnew = Mathf.Abs((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        float deltaX = Mathf.Abs(delta2Dnew - _2Ddelta);

        deltaX = Mathf.Clamp(deltaX, deltaX, 0.1f);

        transform.position = target.transform.position + delta + offset;
    }

    public void ChangeTarget (GameObject newTarget)
    {
        target = newTarget;
        iTween.MoveTo(gameObject,
                   iTween.Hash("position", target.transform.position + delta + offset,
                  "time", 2.0f));
    }
}
