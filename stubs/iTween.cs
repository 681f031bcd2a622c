// Small working replacement of the iTween tweening plug-in, written from the calls in src/ (not the
// plug-in's code): ScaleTo, MoveTo, MoveFrom and ValueTo with the keys x, y, z, delay, time, islocal,
// easetype, from, to and onupdate, in any case. Each tween is a component of its target, so it runs on
// scaled time while the target is active, and ends exactly on its target value. Time defaults to 1 s,
// easetype to linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuint, easeOutBounce, easeInBack }

    enum Kind { Scale, Move, Value }

    Hashtable args;
    Kind kind;
    float elapsed;
    bool running, endFixed;
    Vector3 start, end;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale);

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move);

    public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Value);

    /// <summary>Puts the target at the given axes at once and tweens it back to where it was at the call.</summary>
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Move);
        tween.end = tween.Current();
        tween.endFixed = true;
        tween.Apply(tween.Axes(tween.end));
    }

    static iTween Launch(GameObject target, Hashtable args, Kind kind)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.kind = kind;
        return tween;
    }

    float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    Vector3 Axes(Vector3 from) => new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));

    bool local => args["islocal"] is true;

    Vector3 Current() => kind == Kind.Scale ? transform.localScale : local ? transform.localPosition : transform.position;

    void Apply(Vector3 value)
    {
        if (kind == Kind.Value) gameObject.SendMessage((string)args["onupdate"], value.x);
        else if (kind == Kind.Scale) transform.localScale = value;
        else if (local) transform.localPosition = value;
        else transform.position = value;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0);
        if (elapsed < delay) return;
        if (!running)
        {
            running = true;
            if (kind == Kind.Value)
            {
                start = new Vector3(Number("from", 0), 0, 0);
                end = new Vector3(Number("to", 0), 0, 0);
            }
            else
            {
                start = Current();
                if (!endFixed) end = Axes(start);
            }
        }
        float t = Math.Min(1, (elapsed - delay) / Number("time", 1));
        Apply(t == 1 ? end : start + (end - start) * Ease(t));
        if (t == 1) gameObject.components.Remove(this);
    }

    float Ease(float t)
    {
        switch (args["easetype"])
        {
            case EaseType.easeOutQuint:
                return 1 - (float)Math.Pow(1 - t, 5);
            case EaseType.easeInBack:
                return t * t * (2.70158f * t - 1.70158f);
            case EaseType.easeOutBounce:
                if (t < 1 / 2.75f) return 7.5625f * t * t;
                if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
            default:
                return t;
        }
    }
}
