/*
 * Each physics step, with a chance of about frequency percent, pushes a rigidbody in the trigger
 * toward -x and +z.
 */
using UnityEngine;

public class WindArea : MonoBehaviour
{
	public float force = 1000.0f;
	public float frequency = 20.0f;//20%
	
	private void OnTriggerStay (Collider collider)
	{
		if (Random.Range(0, 100) < frequency && collider.rigidbody != null)
		{
			collider.rigidbody.AddForce(new Vector3(-force, 0.0f, force), ForceMode.Impulse);
		}
	}
}
