// Stand-in for the iTween tweening library, written from the calls the game makes: a tween is a component
// that moves or scales its object over the engine's frames, after its delay, and ends on its target.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    bool scale, running, paused;
    float elapsed;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves to the world position given by the keys x, y and z; an axis not given stays.</summary>
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

    /// <summary>Scales to the Vector3 under the key scale.</summary>
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.scale = scale;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToList()) Destroy(tween);
    }

    /// <summary>Pauses every tween of the scene.</summary>
    public static void Pause()
    {
        foreach (iTween tween in FindObjectsOfType<iTween>()) tween.paused = true;
    }

    public static void PutOnPath(GameObject target, Vector3[] path, float percent)
    {
        target.transform.position = PointOnPath(path, percent);
    }

    /// <summary>The point at that fraction (clamped to 0..1) of the path, each leg between nodes an equal share.</summary>
    public static Vector3 PointOnPath(Vector3[] path, float percent)
    {
        float p = Math.Clamp(percent, 0f, 1f) * (path.Length - 1);
        int i = Math.Min((int)p, path.Length - 2);
        return path[i] + (path[i + 1] - path[i]) * (p - i);
    }

    float Number(string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        if (paused) return;
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0), time = Number("time", 1);
        if (elapsed < delay) return;
        if (!running)
        {
            running = true;
            from = scale ? transform.localScale : transform.position;
            to = scale ? (Vector3)args["scale"] : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
        }
        float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
        Vector3 now = t >= 1 ? to : from + (to - from) * Ease(args["easeType"] as string, t);
        if (scale) transform.localScale = now;
        else transform.position = now;
        if (t >= 1) Destroy(this);
    }

    static float Ease(string easeType, float t)
    {
        switch (easeType)
        {
            case "easeInOutExpo":
                return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
            case "easeOutInExpo":
                return t < 0.5f ? 0.5f * (1 - (float)Math.Pow(2, -20 * t)) : 0.5f + 0.5f * (float)Math.Pow(2, 20 * t - 20);
            default:
                return t;
        }
    }
}

/// <summary>A path's nodes, found by the name of the object that holds them.</summary>
public class iTweenPath : MonoBehaviour
{
    public Vector3[] nodes = new Vector3[0];

    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path = FindObjectsOfType<iTweenPath>().FirstOrDefault(p => p.name == requestedName);
        if (path == null) Debug.Log("iTweenPath: no path named " + requestedName);
        return path == null ? null : path.nodes;
    }
}
