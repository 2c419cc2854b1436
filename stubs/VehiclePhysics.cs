// Stand-in for the vehicle physics package (CarController, Drivetrain, Wheel, Axles, CarCameras,
// CarCamerasController): a plain driving model and a camera that follows its target.
using UnityEngine;

/// <summary>velo is the speed in metres per second along the car's forward axis.</summary>
public class Drivetrain : MonoBehaviour
{
    public float velo;
    public int gear = 1;
}

public class Wheel : MonoBehaviour
{
    public float angularVelocity;
}

public class Axles : MonoBehaviour
{
    public Wheel[] allWheels = new Wheel[0];
}

/// <summary>
/// Reads GetInput every physics step and, while its Drivetrain is enabled, drives the car:
/// throttle speeds it up, brake slows it and then reverses, steering turns it, the transform moves;
/// too hard a turn rolls it over.
/// </summary>
public abstract class CarController : MonoBehaviour
{
    public Drivetrain drivetrain;
    public float throttleInput;
    public float brakeInput;
    public float steerInput;
    public float handbrakeInput;
    public float clutchInput;
    public bool startEngineInput;
    public int targetGear;

    public float acceleration = 6f;
    public float brakeDeceleration = 12f;
    public float maxSpeed = 30f;
    public float maxReverseSpeed = 6f;
    public float turnRate = 60f;
    public float rollAcceleration = 20f;

    protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);

    void FixedUpdate()
    {
        if (drivetrain == null) drivetrain = GetComponent<Drivetrain>();
        GetInput(out throttleInput, out brakeInput, out steerInput, out handbrakeInput, out clutchInput, out startEngineInput, out targetGear);
        if (drivetrain == null || !drivetrain.enabled) return;

        float dt = Time.deltaTime;
        float v = drivetrain.velo;
        v += throttleInput * acceleration * dt;
        if (brakeInput > 0f) v = v > 0f ? System.Math.Max(0f, v - brakeInput * brakeDeceleration * dt) : v - brakeInput * acceleration * dt;
        if (handbrakeInput > 0f) v *= Mathf.Clamp01(1f - 3f * dt);
        if (throttleInput <= 0f && brakeInput <= 0f) v *= Mathf.Clamp01(1f - 0.3f * dt);
        // On its side the wheels are off the ground: the car goes nowhere until it is set upright.
        if (transform.up.y < 0.5f) v = 0f;
        drivetrain.velo = Mathf.Clamp(v, -maxReverseSpeed, maxSpeed);
        drivetrain.gear = targetGear;

        float yawRate = steerInput * turnRate * Mathf.Clamp(drivetrain.velo / 5f, -1f, 1f);
        transform.Rotate(Vector3.up, yawRate * dt, Space.World);
        transform.position += transform.forward * drivetrain.velo * dt;
        // A turn whose sideways acceleration passes rollAcceleration rolls the car onto its outer side.
        if (Mathf.Abs(drivetrain.velo * yawRate * Mathf.Deg2Rad) > rollAcceleration)
            transform.Rotate(transform.forward, yawRate > 0f ? -90f : 90f, Space.World);
        if (rigidbody != null) rigidbody.driveVelocity = transform.forward * drivetrain.velo;
    }
}

/// <summary>Follows target, else mtarget, in the chosen mode after every frame.</summary>
public class CarCameras : MonoBehaviour
{
    public enum Cameras { SmoothLookAt, TopView, ThirdPerson }

    public Transform target;
    public Transform mtarget;
    public Cameras mode = Cameras.SmoothLookAt;
    public float distance = 8f;
    public float height = 4f;
    public float topHeight = 40f;

    void LateUpdate()
    {
        Transform t = target != null ? target : mtarget;
        if (t == null) return;
        switch (mode)
        {
            case Cameras.TopView:
                transform.position = t.position + new Vector3(0f, topHeight, -topHeight / 4f);
                break;
            case Cameras.SmoothLookAt:
                transform.position = Vector3.Lerp(transform.position, t.position - t.forward * distance + Vector3.up * height, Time.deltaTime * 5f);
                break;
            case Cameras.ThirdPerson:
                transform.position = t.position - t.forward * distance + Vector3.up * height;
                break;
        }
        transform.LookAt(t);
    }
}

public class CarCamerasController : MonoBehaviour
{
    public void SetCameraTarget(Transform target, CarCameras.Cameras mode)
    {
        CarCameras cameras = GetComponent<CarCameras>();
        cameras.target = target;
        cameras.mode = mode;
    }
}
