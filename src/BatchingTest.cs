using UnityEngine;

public class BatchingTest : MonoBehaviour {

    public BatchingTest()
    { }

	// Use this for initialization
	void Start () {
        // cache the children GameObjects into an array
        // with GetChild method
        GameObject[] thingsToBatch = new GameObject[transform.childCount];
        for (int i = 0; i < thingsToBatch.Length; i++)
            thingsToBatch[i] = transform.GetChild(i).gameObject;

        // Combining under this object makes the children static; they must not be moved afterwards
        // or they stay drawn at the old place.
        StaticBatchingUtility.Combine(thingsToBatch, gameObject);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
