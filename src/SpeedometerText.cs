using UnityEngine;

public class SpeedometerText : MonoBehaviour
{
	public GameObject target;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		// Drivetrain velo is taken as metres per second; the sign is dropped so reversing shows a
		// positive speed.
		float velo = Mathf.Abs(target.GetComponent<Drivetrain>().velo);
		guiText.text = (velo*3.6f).ToString("F0"); // convert to KPH
	}
}
