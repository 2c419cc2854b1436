/*
 * At Start, sets up every direct child that has an EasyRoadDriver. Each one gets a random speed
 * between minSpeed and maxSpeed, an offset chosen by its driving direction and the shared yOffset,
 * and is then enabled and listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficController : MonoBehaviour {
	public float minSpeed;
	public float maxSpeed;
	public float yOffset;
	private List<Transform> _AICollection;
	private List<Transform> _UsedCollection;


	void Start () {
		GenerateCollection();
	}
	
	void Update () {
	}
	
	
	public void GenerateCollection(){
		_AICollection = new List<Transform>();
		_UsedCollection = new List<Transform>();
		
		for (int i = 0; i < transform.childCount; i++) {
			Transform car = transform.GetChild(i);

			if(car.GetComponent<EasyRoadDriver>()){
				
				car.GetComponent<EasyRoadDriver>().speed = Random.Range (minSpeed, maxSpeed);

				if(car.GetComponent<EasyRoadDriver>().driveFromEnd){
					// Cars driving from the end get offsets between 0.1 and 0.45 and the others
					// between 0.55 and 0.9, so the two groups never share an offset range.
					car.GetComponent<EasyRoadDriver>().offset = Random.Range (0.1f, 0.45f);
				}else{
					car.GetComponent<EasyRoadDriver>().offset = Random.Range (0.55f, 0.9f);
				}
				
				car.GetComponent<EasyRoadDriver>().yOffset = yOffset;
				car.GetComponent<EasyRoadDriver>().enabled = true;
				
				_AICollection.Add(car);
			}
			
		}

	}
	
}
