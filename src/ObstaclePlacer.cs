/*
 * Drops the object onto the road below it. A downward ray tests only the ROAD layer. A hit more
 * than 2 units below moves the object to the hit point, and a closer hit leaves it in place. A
 * miss retries every three seconds until the road is found.
 */
using UnityEngine;
using System.Collections;

public class ObstaclePlacer : MonoBehaviour
{
	void Start () 
    {
        int layerMask = 1 << Layers.ROAD;

        RaycastHit hit;
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, Mathf.Infinity, layerMask))
        {
            if (hit.distance > 2)
            {
                transform.position = hit.point;
            }
        }
        else
        {
            StartCoroutine(PlaceSelf());
        }
	}

    IEnumerator PlaceSelf()
    {
        yield return new WaitForSeconds(3f);
        int layerMask = 1 << Layers.ROAD;

        RaycastHit hit;
        if (Physics.Raycast(transform.position, -Vector3.up, out hit, Mathf.Infinity, layerMask))
        {
            if (hit.distance > 2)
            {
                transform.position = hit.point;
            }
        }
        else
        {
            StartCoroutine(PlaceSelf());
        }
    }
	
	void Update () 
    {
	}
}
