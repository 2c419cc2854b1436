// Stand-in for the iTween animation package: MoveTo, RotateTo, ScaleFrom and MoveAdd add an iTween
// component that moves, rotates or scales its object over "time" seconds of game time (every ease
// is linear), then removes itself and sends "oncomplete" with "oncompleteparams" to
// "oncompletetarget", by default the object itself.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutQuad, easeOutBack }

    enum Kind { Move, Rotate, Scale }

    Kind _kind;
    Vector3 _from, _to;
    float _time, _elapsed;
    string _oncomplete;
    GameObject _oncompleteTarget;
    object _oncompleteParams;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLower()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, target.transform.position, (Vector3)args["position"], args);
    }

    public static void MoveAdd(GameObject target, Vector3 amount, float time)
    {
        Vector3 from = target.transform.position;
        Launch(target, Kind.Move, from, from + amount, Hash("time", time));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.rotation.eulerAngles, to = from;
        if (args.ContainsKey("x")) to.x = System.Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) to.y = System.Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) to.z = System.Convert.ToSingle(args["z"]);
        Launch(target, Kind.Rotate, from, to, args);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 to = target.transform.localScale;
        target.transform.localScale = (Vector3)args["scale"];
        Launch(target, Kind.Scale, target.transform.localScale, to, args);
    }

    static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, Hashtable args)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running._kind == kind) Destroy(running);
        iTween tween = target.AddComponent<iTween>();
        tween._kind = kind;
        tween._from = from;
        tween._to = to;
        // Of the hash keys only time, position, x, y, z, scale and the three oncomplete keys are
        // read here; easetype and keys that iTween honours, such as delay, are ignored.
        tween._time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
        tween._oncomplete = args["oncomplete"] as string;
        tween._oncompleteTarget = args["oncompletetarget"] as GameObject ?? target;
        tween._oncompleteParams = args["oncompleteparams"];
    }

    void Update()
    {
        _elapsed += Time.deltaTime;
        float t = _time > 0f ? Mathf.Clamp01(_elapsed / _time) : 1f;
        switch (_kind)
        {
            case Kind.Move:
                transform.position = Vector3.Lerp(_from, _to, t);
                break;
            case Kind.Rotate:
                transform.rotation = Quaternion.Euler(Angle(_from.x, _to.x, t), Angle(_from.y, _to.y, t), Angle(_from.z, _to.z, t));
                break;
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(_from, _to, t);
                break;
        }
        if (t < 1f) return;
        Destroy(this);
        if (_oncomplete != null && _oncompleteTarget) _oncompleteTarget.SendMessage(_oncomplete, _oncompleteParams);
    }

    static float Angle(float from, float to, float t)
    {
        float delta = ((to - from) % 360f + 540f) % 360f - 180f;
        return from + delta * t;
    }
}
