/*
 * Spins the object about axis by speed degrees per second, in its own space or world space as
 * rotationSpace sets.
 */
using UnityEngine;

public class GameObjectRotator : MonoBehaviour
{
    public float speed = 1.0f;
    public Vector3 axis = Vector3.forward;
    public Space rotationSpace = Space.Self;
	
	void Update()
	{
	        transform.Rotate(axis, speed * Time.deltaTime, rotationSpace);
	}
}
