/*
 * Each physics step, moves a UIAnchor-placed element left by speed and snaps it back to
 * startOffset once raycasts from both screen edges at its height hit nothing.
 */
using UnityEngine;

public class Runline : MonoBehaviour
{
	public float startOffset;
	public float speed;
	public Camera thisCamera;

	void Start()
	{
		GetComponent<UIAnchor>().relativeOffset.x = startOffset;
	}

	private void FixedUpdate()
	{
		GetComponent<UIAnchor>().relativeOffset.x -= Time.deltaTime * speed;


		Vector3 pos = thisCamera.WorldToScreenPoint(transform.position); 


		Ray leftRay = thisCamera.ScreenPointToRay(new Vector3(1, pos.y-2, 0)); 
		Ray rightRay = thisCamera.ScreenPointToRay(new Vector3(thisCamera.pixelWidth, pos.y-2, 0)); 

		Debug.DrawRay(leftRay.origin, leftRay.direction + Vector3.forward * -10, Color.green); 
		Debug.DrawRay(rightRay.origin, rightRay.direction + Vector3.forward * -10, Color.red); 

		RaycastHit hit, hit2;

		// The hit results are not used; only whether each ray struck anything matters. Both edge
		// rays must miss before the element resets.
		if(!Physics.Raycast(leftRay, out hit) && !Physics.Raycast(rightRay, out hit2)){
			GetComponent<UIAnchor>().relativeOffset.x = startOffset;
		}


	}


}
