using UnityEngine;

public class Health : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Truck.instance != null){
			// Shows hit points rounded to a whole number, so 47.6 displays as 48.
			GetComponent<UILabel>().text = Mathf.RoundToInt(Truck.instance.HitPoints).ToString();
		}
	}
}
