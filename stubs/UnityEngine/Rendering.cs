// Stand-in for the Unity engine's camera, rendering and audio components (Camera, Renderer,
// MeshRenderer, GUIText, ParticleSystem, AudioSource, AudioClip, AudioListener,
// StaticBatchingUtility). Nothing is drawn or heard; cameras project points and renderers know
// whether Camera.main sees them.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.All<Camera>())
                    if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        public int pixelWidth { get { return Engine.ScreenWidth; } }
        public int pixelHeight { get { return Engine.ScreenHeight; } }

        float Aspect { get { return (float)pixelWidth / pixelHeight; } }
        float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            if (h <= 0f) return new Vector3(-1f, -1f, local.z);
            return new Vector3((local.x / (h * Aspect) + 1f) / 2f * pixelWidth, (local.y / h + 1f) / 2f * pixelHeight, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / pixelWidth * 2f - 1f, ny = position.y / pixelHeight * 2f - 1f;
            if (orthographic)
            {
                Vector3 origin = transform.position + transform.rotation * new Vector3(nx * orthographicSize * Aspect, ny * orthographicSize, 0f);
                return new Ray(origin, transform.forward);
            }
            float h = HalfHeight(1f);
            return new Ray(transform.position, transform.rotation * new Vector3(nx * h * Aspect, ny * h, 1f));
        }

        internal bool Sees(Vector3 position)
        {
            Vector3 p = WorldToScreenPoint(position);
            return p.z > nearClipPlane && p.z < farClipPlane && p.x >= 0 && p.x <= pixelWidth && p.y >= 0 && p.y <= pixelHeight;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        [NonSerialized] bool _wasVisible;

        /// <summary>
        /// Here only Camera.main and the transform's position count; Unity's isVisible uses the
        /// renderer's bounds in any camera.
        /// </summary>
        public bool isVisible { get { return SeenBy(Camera.main); } }

        bool SeenBy(Camera cam) { return enabled && gameObject.live && cam != null && cam.Sees(transform.position); }

        /// <summary>After each frame's LateUpdate: OnBecameInvisible where a renderer left the view.</summary>
        internal static void UpdateVisibility()
        {
            Camera cam = Camera.main;
            foreach (Renderer r in Engine.All<Renderer>())
            {
                bool visible = r.SeenBy(cam);
                // Only OnBecameInvisible is sent here; Unity also sends OnBecameVisible when a
                // renderer comes into view.
                if (r._wasVisible && !visible) Engine.SendPhysics(r.gameObject, "OnBecameInvisible", null);
                r._wasVisible = visible;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public int maxParticles = 1000;
        public Color startColor;
        public float startSize = 1f;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        [NonSerialized] bool _playing;

        /// <summary>
        /// Unlike Unity, isPlaying stays true after a non-looping clip would have ended, until
        /// Stop, or Play with no clip, clears it.
        /// </summary>
        public bool isPlaying { get { return _playing; } }

        public void Play() { _playing = clip != null; }
        public void Stop() { _playing = false; }
        /// <summary>
        /// Empty in this stub, whereas Unity plays the clip once over whatever the source is
        /// playing.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) { }
    }

    public static class AudioListener
    {
        /// <summary>Pauses every audio source while true.</summary>
        public static bool pause;
    }

    public static class StaticBatchingUtility
    {
        /// <summary>Batching only changes how the objects are drawn.</summary>
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }
}
