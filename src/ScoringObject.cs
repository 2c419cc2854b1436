/*
 * Scene object worth a set number of points. A producing-type object that the truck collides with
 * is marked hit, moved to layer 13, and from then on reports zero points.
 */
using UnityEngine;
using System.Collections;

public class ScoringObject : MonoBehaviour {

	public int points;
	public ScoringObjectType type;

	private int _id;
	private bool _hitted;
	private int _disposeTime = 2;
	
	void Start(){
		// The id is the distance from the world origin rounded up, so a position of (3,4,0) gives
		// 5. Objects at equal distances share an id.
		_id = Mathf.CeilToInt(transform.position.magnitude);
	}
	
	
	void Update(){
		
	}
	
	
	void OnCollisionEnter(Collision collision){
		if(type == ScoringObjectType.producing){
			if(collision.gameObject.GetComponent<Truck>()!=null){
				_hitted = true;
				int hitmarksLayer = 13;
				gameObject.layer = hitmarksLayer;
			}
		}
	}
	
	public int GetPoints{
		get{
			return _hitted ? 0 : points;
		}
	}	
	
	public int GetId{
		get{
			return _id;
		}
	}
	
	public ScoringObjectType GetScoreType{
		get{
			return type;
		}
	}
	
	IEnumerator Dispose(){
		yield return new WaitForSeconds(_disposeTime);
		Destroy(this);
		collider.isTrigger = true;
		rigidbody.isKinematic = true;
	}


}
