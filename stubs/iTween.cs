// A small working replacement of the iTween tween library, written from the calls in src/: each tween
// is a component on the tweened object that, after "delay", moves the given axes linearly from where
// they stand to the target over "time", then sends "oncomplete". Every ease type runs as linear.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    enum Kind { Move, Rotate, Scale, Audio }

    Kind kind;
    Hashtable args;
    float delay, time, elapsed;
    bool running;
    Vector3 from;
    float fromVolume;

    /// <summary>Keys are case-insensitive.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);
    public static void AudioTo(GameObject target, Hashtable args) => Launch(target, Kind.Audio, args);

    /// <summary>Ends every tween of the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (var t in target.components.OfType<iTween>().ToList()) Engine.DestroyNow(t);
    }

    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        t.args = args;
        t.delay = Number("delay", args, 0);
        t.time = Number("time", args, 1);
        if (t.delay <= 0 && t.time <= 0) t.Update();
    }

    static float Number(string key, Hashtable args, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    bool local => args.ContainsKey("islocal") && (bool)args["islocal"];
    AudioSource source => (AudioSource)args["audiosource"];

    Vector3 Current
    {
        get => kind == Kind.Move ? (local ? transform.localPosition : transform.position)
            : kind == Kind.Rotate ? (local ? transform.localEulerAngles : transform.eulerAngles) : transform.localScale;
        set
        {
            if (kind == Kind.Scale) transform.localScale = value;
            else if (kind == Kind.Move && local) transform.localPosition = value;
            else if (kind == Kind.Move) transform.position = value;
            else if (local) transform.localRotation = Quaternion.Euler(value);
            else transform.rotation = Quaternion.Euler(value);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (!running)
        {
            if (elapsed < delay) return;
            // When a tween starts, a running one of the same kind on this object stops.
            foreach (var t in gameObject.components.OfType<iTween>().Where(t => t != this && t.running && t.kind == kind).ToList()) Engine.DestroyNow(t);
            running = true;
            if (kind == Kind.Audio) fromVolume = source.volume; else from = Current;
        }
        float f = time <= 0 ? 1 : Mathf.Clamp((elapsed - delay) / time, 0, 1);
        if (kind == Kind.Audio) source.volume = Mathf.Lerp(fromVolume, Number("volume", args, fromVolume), f);
        else
        {
            Vector3 v = from;
            string[] axes = { "x", "y", "z" };
            for (int i = 0; i < 3; i++)
                if (args.ContainsKey(axes[i]))
                    v[i] = kind == Kind.Rotate ? Mathf.LerpAngle(from[i], Number(axes[i], args, 0), f) : Mathf.Lerp(from[i], Number(axes[i], args, 0), f);
            Current = v;
        }
        if (f < 1) return;
        Engine.DestroyNow(this);
        if (args["oncomplete"] is string message)
            ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message, args["oncompleteparams"]);
    }
}
