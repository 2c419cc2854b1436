// Stand-in for the Unity engine's player loop, and the small host API the player program and the
// tests drive it with: the scene table, loading a level, running frames, setting input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances game time by exactly this much, times Time.timeScale, unlike Unity,
        /// where frame time follows the real clock; at 0.02, a Run of 1 second is Math.Round(1 /
        /// 0.02) = 50 frames.
        /// </summary>
        public const float FrameTime = 0.02f;
        public const float FixedTime = 0.02f;
        /// <summary>
        /// The screen size is fixed at 800 by 480 here, unlike Unity, which reports the real screen
        /// or window size.
        /// </summary>
        public const int ScreenWidth = 800;
        public const int ScreenHeight = 480;

        /// <summary>The scene table: build index to the code that builds that scene.</summary>
        public static Action[] Scenes = new Action[0];

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly HashSet<string> loggedErrors = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int deferDepth;
        static bool inFrame;
        static int pendingLevel = -1;
        static double time, fixedTime;

        static int frameCount;

        /// <summary>Every object of the loaded scenes, prefabs and inactive ones too.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        internal static IEnumerable<T> All<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.destroyed && c.go.live).ToArray();
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component c)
        {
            Track(c);
            if (c.go.live && deferDepth == 0) Activate(c);
        }

        static void Track(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
        }

        #region Activation

        /// <summary>Sends Awake/OnEnable or OnDisable where an object's active state changed.</summary>
        internal static void Refresh(GameObject go)
        {
            if (deferDepth > 0) return;
            bool nowLive = go.activeInHierarchy;
            if (nowLive != go.live)
            {
                go.live = nowLive;
                foreach (Component c in go.components.ToArray())
                {
                    if (go.live != nowLive) break;
                    if (nowLive) Activate(c); else Deactivate(c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        static void Activate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            EnabledChanged(b);
        }

        static void Deactivate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
            coroutines.RemoveAll(r => r.owner == (object)b);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || b.go == null || !b.go.live || !b.awoken) return;
            if (b.enabledFlag && !b.enableCalled)
            {
                b.enableCalled = true;
                if (!b.started) pendingStart.Add(mb);
                Call(mb, "OnEnable");
            }
            else if (!b.enabledFlag && b.enableCalled)
            {
                b.enableCalled = false;
                Call(mb, "OnDisable");
            }
        }

        #endregion

        #region Messages

        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                if (m != null) break;
            }
            methods[(type, name)] = m;
            return m;
        }

        /// <summary>Calls a message if the behaviour has it; an exception is logged, as Unity does.</summary>
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator && !b.destroyed) StartCoroutine(b, (IEnumerator)result, name);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, b.GetType().Name + "." + name);
            }
            return true;
        }

        /// <summary>Like Unity's console with Collapse on, a repeated error is shown once.</summary>
        static void LogException(Exception e, string where)
        {
            string text = e.GetType().Name + ": " + e.Message + " (in " + where + ")";
            // Each distinct error text is logged only once until Reset clears loggedErrors, unlike
            // Unity, which logs every occurrence and only collapses repeats in the Console view.
            if (loggedErrors.Add(text)) Debug.LogError(text);
        }

        internal static void SendMessage(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed) received |= Call(b, name, value);
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        static void Broadcast(string name)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b.enableCalled && !b.destroyed && b.go.live) Call(b, name);
        }

        /// <summary>Physics messages reach every behaviour of a live object, enabled or not.</summary>
        internal static void SendPhysics(GameObject go, string name, object arg)
        {
            if (!go || !go.live) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed) Call(b, name, arg);
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                MonoBehaviour[] batch = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour b in batch)
                {
                    if (b.started || b.destroyed || !b.enableCalled || !b.go.live) continue;
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        #endregion

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e, c.owner.GetType().Name + " coroutine");
                c.done = true;
                return;
            }
            c.wait = c.routine.Current;
            // What the host delivers between frames happens in the coming frame, as Unity's input does.
            c.frame = inFrame ? frameCount : frameCount + 1;
            WaitForSeconds w = c.wait as WaitForSeconds;
            if (w != null) c.resumeAt = time + w.seconds;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)owner && c.method == method) c.done = true;
        }

        static void ResumeCoroutines(bool fixedStep)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.destroyed || !c.owner.go.live) { c.done = true; continue; }
                bool ready;
                if (fixedStep) ready = c.wait is WaitForFixedUpdate;
                else if (c.wait is WaitForFixedUpdate) ready = false;
                else if (c.wait is Coroutine) ready = ((Coroutine)c.wait).done;
                else if (c.frame >= frameCount) ready = false;
                else if (c.wait is WaitForSeconds) ready = time >= c.resumeAt - 1e-6;
                else ready = true;
                if (ready) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        #endregion

        #region Instantiate and Destroy

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            deferDepth++;
            GameObject clone;
            try
            {
                clone = CloneTree(source.transform, null, map);
                foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                    if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            }
            finally
            {
                deferDepth--;
            }
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position ?? source.transform.position;
            clone.transform.localRotation = rotation ?? source.transform.rotation;
            clone.transform.localScale = source.transform.localScale;
            Refresh(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(Transform source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.activeFlag = source.gameObject.activeFlag;
            go.layer = source.gameObject.layer;
            go.tag = source.gameObject.tag;
            map[source.gameObject] = go;
            map[source] = go.transform;
            foreach (Component c in source.gameObject.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                Track(copy);
                map[c] = copy;
            }
            if (parent != null)
            {
                go.transform.parentT = parent;
                parent.children.Add(go.transform);
            }
            foreach (Transform child in source.children) CloneTree(child, go.transform, map);
            return go;
        }

        /// <summary>
        /// Copies what Unity's serializer would: the public fields of the game's scripts and the
        /// state of the engine's own components; references inside the copied tree point at the
        /// copies, [Serializable] classes are copied by value.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Non-public fields of the game's scripts are skipped even when marked
                    // [SerializeField], unlike Unity, which copies those too; only the engine's
                    // own components keep their private state in a clone.
                    if (!f.IsPublic && t.Assembly != typeof(Engine).Assembly) continue;
                    f.SetValue(to, CloneValue(f.GetValue(from), map));
                }
            }
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CloneValue(array.GetValue(i), map), i);
                return copy;
            }
            Type type = value.GetType();
            if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                Transform t = go.transform;
                foreach (Transform child in t.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    if (c != t) DestroyNow(c);
                if (t.parentT != null) t.parentT.children.Remove(t);
                components.Remove(t);
                t.destroyed = true;
                objects.Remove(go);
                go.live = false;
                go.destroyed = true;
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                // A destroyed behaviour gets OnDisable here if it was enabled on a live object,
                // but never OnDestroy, unlike Unity, which sends OnDestroy to each behaviour it
                // destroys.
                if (comp.go.live) Deactivate(comp);
                comp.go.components.Remove(comp);
                components.Remove(comp);
                behaviours.Remove(comp as MonoBehaviour);
            }
            obj.destroyed = true;
        }

        static void ProcessDestroys()
        {
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object obj in batch) DestroyNow(obj is Transform ? ((Transform)obj).gameObject : obj);
            }
        }

        #endregion

        #region Host API

        /// <summary>Loads a level now: everything but the objects kept by DontDestroyOnLoad goes.</summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT == null && !go.dontDestroy && !go.destroyed) DestroyNow(go);
            Application.loadedLevel = index;
            deferDepth++;
            try
            {
                Scenes[index]();
            }
            finally
            {
                deferDepth--;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT == null) Refresh(go);
        }

        internal static void RequestLevel(int index) { pendingLevel = index; }

        /// <summary>One frame: fixed steps and physics, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            frameCount++;
            inFrame = true;
            RunStarts();
            double dt = FrameTime * Time.timeScale;
            double frameEnd = time + dt;
            while (fixedTime + FixedTime <= frameEnd + 1e-6)
            {
                fixedTime += FixedTime;
                time = fixedTime;
                Time.time = (float)time;
                Time.deltaTime = FixedTime;
                RunStarts();
                Broadcast("FixedUpdate");
                Physics.Step(FixedTime);
                ResumeCoroutines(true);
            }
            time = frameEnd;
            Time.time = (float)time;
            Time.deltaTime = (float)dt;
            RunStarts();
            Broadcast("Update");
            ResumeCoroutines(false);
            Broadcast("LateUpdate");
            Renderer.UpdateVisibility();
            Input.EndFrame();
            ProcessDestroys();
            inFrame = false;
            if (pendingLevel >= 0) LoadLevel(pendingLevel);
        }

        /// <summary>Runs frames for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Destroys everything, kept objects too, and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentT == null) DestroyNow(go);
            coroutines.Clear();
            pendingStart.Clear();
            toDestroy.Clear();
            loggedErrors.Clear();
            pendingLevel = -1;
            time = fixedTime = 0;
            Time.time = 0;
            Time.timeScale = 1f;
            AudioListener.pause = false;
            Input.Reset();
        }

        /// <summary>An active object by name, or by a path of names joined with '/'.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject go in objects)
            {
                if (!go.live || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 2;
                while (i >= 0 && t.parentT != null && t.parentT.name == parts[i])
                {
                    t = t.parentT;
                    i--;
                }
                if (i < 0) return go;
            }
            return null;
        }

        #endregion
    }
}
