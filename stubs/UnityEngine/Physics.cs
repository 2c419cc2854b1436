// Stand-in for the Unity engine's physics (Rigidbody, Collider, BoxCollider, Collision, RaycastHit,
// Physics, PhysicMaterial, ForceMode, CharacterJoint): world-aligned boxes, trigger stay/exit,
// collision enter with relative velocity, impulses and raycasts with layer masks.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class PhysicMaterial : Object
    {
        public PhysicMaterial(string name) { this.name = name; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        /// <summary>
        /// This stub's default drag is 1, unlike Unity, where it is 0, so bodies here slow down
        /// each step unless drag is set to 0.
        /// </summary>
        public float drag = 1f;
        internal Vector3 velocity;
        /// <summary>The motion a car controller gives the body by moving it.</summary>
        [System.NonSerialized] internal Vector3 driveVelocity;

        internal Vector3 Motion { get { return isKinematic ? driveVelocity : velocity + driveVelocity; } }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Acceleration and VelocityChange are handled like Force in this stub; in Unity both
            // ignore mass, and VelocityChange also ignores the time step.
            velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime / mass;
        }

        public void Sleep() { velocity = Vector3.zero; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(transform.lossyScale, size);
                // The box ignores the object's rotation and keeps its unrotated extents, whereas
                // Unity's bounds enclose the rotated box.
                return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    /// <summary>Holds the connected body at the offset it had when the joint first stepped.</summary>
    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;
        [System.NonSerialized] internal Vector3? offset;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static HashSet<(Collider, Collider)> _contacts = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> _triggers = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = DefaultRaycastLayers)
        {
            hit = new RaycastHit();
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Engine.All<Collider>())
            {
                if (!c.enabled || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float t = b.IntersectRay(origin, dir);
                if (t < 0 || t > maxDistance || t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, distance = t, point = origin + dir * t };
            }
            return hit.collider != null;
        }

        /// <summary>One physics step: bodies and joints move, then contacts send their messages.</summary>
        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Engine.All<Rigidbody>())
            {
                // No gravity is added in this stub, so useGravity has no effect, unlike Unity,
                // which pulls such bodies down.
                if (rb.isKinematic) continue;
                rb.transform.position += rb.velocity * dt;
                rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
            }
            foreach (CharacterJoint j in Engine.All<CharacterJoint>())
            {
                if (j.connectedBody == null) continue;
                Transform t = j.transform;
                if (j.offset == null) j.offset = Quaternion.Inverse(t.rotation) * (j.connectedBody.transform.position - t.position);
                j.connectedBody.transform.position = t.position + t.rotation * j.offset.Value;
            }

            Collider[] colliders = Engine.All<Collider>().Where(c => c.enabled).ToArray();
            Bounds[] bounds = colliders.Select(c => c.bounds).ToArray();
            Rigidbody[] bodies = colliders.Select(c => c.attachedRigidbody).ToArray();
            HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
            HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int k = i + 1; k < colliders.Length; k++)
                {
                    Collider a = colliders[i], b = colliders[k];
                    Rigidbody ra = bodies[i], rb = bodies[k];
                    if ((ra == null && rb == null) || ra == rb) continue;
                    if (!a || !b || !bounds[i].Intersects(bounds[k])) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        // Overlaps here only send OnTriggerStay and, once they end, OnTriggerExit;
                        // Unity also sends OnTriggerEnter when an overlap begins.
                        triggers.Add((a, b));
                        Engine.SendPhysics(a.gameObject, "OnTriggerStay", b);
                        Engine.SendPhysics(b.gameObject, "OnTriggerStay", a);
                        continue;
                    }
                    contacts.Add((a, b));
                    // Each new contact pair gets only OnCollisionEnter in this stub; Unity also
                    // sends OnCollisionStay and OnCollisionExit.
                    if (_contacts.Contains((a, b))) continue;
                    Vector3 va = ra != null ? ra.Motion : Vector3.zero, vb = rb != null ? rb.Motion : Vector3.zero;
                    Engine.SendPhysics(a.gameObject, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = vb - va });
                    Engine.SendPhysics(b.gameObject, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = va - vb });
                }
            }
            foreach ((Collider a, Collider b) in _triggers)
            {
                if (triggers.Contains((a, b)) || !a || !b) continue;
                Engine.SendPhysics(a.gameObject, "OnTriggerExit", b);
                Engine.SendPhysics(b.gameObject, "OnTriggerExit", a);
            }
            _contacts = contacts;
            _triggers = triggers;
        }
    }
}
