// A small replacement for the iTween tweening library, written from its callers in src/ only.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutQuad, spring, easeOutExpo }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Fade, Move, Scale, Value }

    Kind kind;
    float time, delayLeft, elapsed;
    EaseType ease;
    LoopType loop;
    bool running, done, backwards;
    float[] from = new float[3], to = new float[3];
    bool[] axis = new bool[3];
    bool fixedFrom;
    object rawTo;
    GameObject updateTarget;
    string updateMethod;

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd number of arguments loses its last one here; iTween instead logs an error and
        // returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString()] = args[i + 1];
        return h;
    }

    public static void FadeTo(GameObject target, Hashtable args) { Fade(target, args, false); }
    public static void FadeFrom(GameObject target, Hashtable args) { Fade(target, args, true); }

    /// <summary>
    /// Only the object's own GUITexture, GUIText or renderer is faded here, while iTween also fades
    /// the children unless includechildren is false.
    /// </summary>
    static void Fade(GameObject target, Hashtable args, bool fromGiven)
    {
        args = Keys(args);
        object a = args.ContainsKey("alpha") ? args["alpha"] : args["a"];
        float given = a == null ? 0f : Convert.ToSingle(a);
        if (!fromGiven) { Launch(target, args, Kind.Fade, t => { t.to[0] = given; t.axis[0] = true; }); return; }
        float original = GetAlpha(target);
        SetAlpha(target, given);
        Launch(target, args, Kind.Fade, t => { t.from[0] = given; t.to[0] = original; t.axis[0] = true; t.fixedFrom = true; });
    }

    public static void MoveTo(GameObject target, Hashtable args) { Axes(target, args, Kind.Move); }
    public static void ScaleTo(GameObject target, Hashtable args) { Axes(target, args, Kind.Scale); }

    static void Axes(GameObject target, Hashtable args, Kind kind)
    {
        args = Keys(args);
        string[] names = { "x", "y", "z" };
        Launch(target, args, kind, t =>
        {
            for (int i = 0; i < 3; i++)
                if (args[names[i]] != null) { t.axis[i] = true; t.to[i] = Convert.ToSingle(args[names[i]]); }
        });
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        // from and to are read as single numbers here, so the update method gets one int, long,
        // double or float, while iTween also tweens Vector2, Vector3, Color and Rect values.
        args = Keys(args);
        Launch(target, args, Kind.Value, t =>
        {
            t.axis[0] = true;
            t.fixedFrom = true;
            t.from[0] = Convert.ToSingle(args["from"] ?? 0f);
            t.rawTo = args["to"] ?? 0f;
            t.to[0] = Convert.ToSingle(t.rawTo);
            t.updateMethod = args["onupdate"] as string;
            t.updateTarget = args["onupdatetarget"] as GameObject ?? target;
        });
    }

    static Hashtable Keys(Hashtable args)
    {
        return args == null ? new Hashtable(StringComparer.OrdinalIgnoreCase) : new Hashtable(args, StringComparer.OrdinalIgnoreCase);
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, Action<iTween> setup)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        // Only time, delay, easetype and looptype are read here; keys that iTween also acts on,
        // such as speed, oncomplete or islocal, are ignored.
        t.time = args["time"] == null ? 1f : Convert.ToSingle(args["time"]);
        t.delayLeft = args["delay"] == null ? 0f : Convert.ToSingle(args["delay"]);
        t.ease = Parse(args["easetype"], EaseType.easeOutExpo);
        t.loop = Parse(args["looptype"], LoopType.none);
        setup(t);
        if (t.delayLeft <= 0f) t.Begin();
    }

    static T Parse<T>(object value, T fallback) where T : struct
    {
        if (value is T e) return e;
        return value != null && Enum.TryParse(value.ToString(), true, out T parsed) ? parsed : fallback;
    }

    void Begin()
    {
        running = true;
        foreach (iTween other in gameObject.GetComponents<iTween>())
            if (other != this && other.kind == kind && other.running && !other.done) other.Finish();
        if (!fixedFrom) for (int i = 0; i < 3; i++) from[i] = Read(i);
        if (time <= 0f) { Apply(1f, true); Finish(); return; }
        Apply(0f, false);
    }

    void Update()
    {
        if (done) return;
        float dt = Time.deltaTime;
        if (!running)
        {
            delayLeft -= dt;
            if (delayLeft > 0f) return;
            dt = -delayLeft;
            Begin();
            if (done) return;
        }
        elapsed += dt;
        if (elapsed < time) { float p = elapsed / time; Apply(Ease(backwards ? 1f - p : p), false); return; }
        if (loop == LoopType.none) { Apply(1f, true); Finish(); return; }
        elapsed -= time * (float)Math.Floor(elapsed / time);
        if (loop == LoopType.pingPong) backwards = !backwards;
        float q = elapsed / time;
        Apply(Ease(backwards ? 1f - q : q), false);
    }

    void Finish()
    {
        done = true;
        Destroy(this);
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case EaseType.linear: return t;
            case EaseType.easeOutQuad: return t * (2f - t);
            // This spring curve is the stub's own; iTween's spring ease follows a different
            // formula.
            case EaseType.spring: return 1f - (1f - t) * MathF.Exp(-5f * t) * MathF.Cos(3f * MathF.PI * t);
            default: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
        }
    }

    // e is the eased progress; atEnd puts exactly the target value.
    void Apply(float e, bool atEnd)
    {
        float[] v = new float[3];
        for (int i = 0; i < 3; i++) v[i] = atEnd ? to[i] : from[i] + (to[i] - from[i]) * e;
        switch (kind)
        {
            case Kind.Fade: SetAlpha(gameObject, v[0]); break;
            case Kind.Move:
                Vector3 p = transform.position;
                transform.position = new Vector3(axis[0] ? v[0] : p.x, axis[1] ? v[1] : p.y, axis[2] ? v[2] : p.z);
                break;
            case Kind.Scale:
                Vector3 s = transform.localScale;
                transform.localScale = new Vector3(axis[0] ? v[0] : s.x, axis[1] ? v[1] : s.y, axis[2] ? v[2] : s.z);
                break;
            case Kind.Value:
                if (updateMethod == null || updateTarget == null) break;
                double value = atEnd ? Convert.ToDouble(rawTo) : from[0] + ((double)to[0] - from[0]) * e;
                Type type = ParameterType(updateTarget, updateMethod);
                object arg = atEnd && rawTo.GetType() == type ? rawTo
                    : type == typeof(int) ? (int)Math.Round(value)
                    : type == typeof(double) ? value
                    : type == typeof(long) ? (long)Math.Round(value)
                    : (object)(float)value;
                updateTarget.SendMessage(updateMethod, arg);
                break;
        }
    }

    float Read(int i)
    {
        switch (kind)
        {
            case Kind.Fade: return GetAlpha(gameObject);
            case Kind.Move: Vector3 p = transform.position; return i == 0 ? p.x : i == 1 ? p.y : p.z;
            case Kind.Scale: Vector3 s = transform.localScale; return i == 0 ? s.x : i == 1 ? s.y : s.z;
            default: return from[i];
        }
    }

    static Type ParameterType(GameObject target, string method)
    {
        foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>())
            for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == 1) return m.GetParameters()[0].ParameterType;
        return typeof(float);
    }

    static float GetAlpha(GameObject go)
    {
        GUITexture tex = go.GetComponent<GUITexture>();
        if (tex != null) return tex.color.a;
        GUIText text = go.GetComponent<GUIText>();
        if (text != null) return text.material.color.a;
        Renderer r = go.GetComponent<Renderer>();
        return r != null ? r.material.color.a : 1f;
    }

    static void SetAlpha(GameObject go, float a)
    {
        GUITexture tex = go.GetComponent<GUITexture>();
        GUIText text = tex == null ? go.GetComponent<GUIText>() : null;
        Renderer r = tex == null && text == null ? go.GetComponent<Renderer>() : null;
        if (tex != null) { Color c = tex.color; tex.color = new Color(c.r, c.g, c.b, a); }
        else if (text != null) { Color c = text.material.color; text.material.color = new Color(c.r, c.g, c.b, a); }
        else if (r != null) { Color c = r.material.color; r.material.color = new Color(c.r, c.g, c.b, a); }
    }
}
