/*
 * Makes a traffic vehicle that follows an EasyRoadDriver path react to the player's truck. While
 * off screen, it casts a 10-unit ray forward from 1.1 units above its pivot. If the ray hits the
 * truck layer, it pauses the driver, switches to wreckMaterial and schedules ResumeDrive ten
 * seconds later. A collision with the truck pauses it, marks it wrecked and knocks it away, and
 * once a wrecked vehicle leaves view it resumes ten seconds later. While visible and not wrecked,
 * every frame restores rideMaterial and resumes driving.
 */
using UnityEngine;
using System.Collections;

public class DynamicVehicleBehavior : MonoBehaviour
{

    public PhysicMaterial rideMaterial;
    public PhysicMaterial wreckMaterial;

    private bool _wrecked;
    private EasyRoadDriver _driver;

    public float frontDistance = 5.0f;

    void Start()
    {
        _driver = GetComponent<EasyRoadDriver>();
    }

    void Update () 
    {
        if (renderer.isVisible == false)
        {
            Vector3 direction = transform.TransformDirection(Vector3.forward);
            Debug.DrawRay (transform.position + new Vector3 (0f, 1.1f,0f), direction * 10f, Color.green);
            RaycastHit hit;
            if (Physics.Raycast(transform.position + new Vector3 (0f, 1.1f,0f), direction, out hit, 10f))
            { 
                if (hit.collider.gameObject.layer == Layers.TRUCK)
                {
                    _driver.Pause();
                    collider.material = wreckMaterial;
                    StartCoroutine(ResumeDrive());
                }
            }
        }
        else if (!_wrecked)
        {
            collider.material = rideMaterial;
            _driver.Resume();
        }
	}

    IEnumerator ResumeDrive ()
    {
        yield return new WaitForSeconds (10f);
        collider.material = rideMaterial;
        _driver.Resume();
    }

    void OnBecameInvisible()
    {
        if (_wrecked)
        {
            StartCoroutine(ResumeDrive());
            _wrecked = false;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.layer == Layers.TRUCK)
        {
            collider.material = wreckMaterial;
            _driver.Pause();
            _wrecked = true;

            rigidbody.AddForce (collision.relativeVelocity * 20, ForceMode.Impulse);
        }
    }
}
