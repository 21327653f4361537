// Stand-in for LeanTween (the tweening library): scale, moveLocalY and alpha really change their
// values over time in the frame loop, with delay, on-complete, ignore-time-scale and ping-pong
// loops. Every ease plays as a straight line from start to end.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { notUsed, linear, easeSpring, easeInOutBounce, easeOutBack, easeInOutSine, easeOutQuad }

public class LTDescr
{
    internal GameObject target;
    internal float duration, delay, elapsed;
    internal bool ignoreTimeScale, pingPong, started;
    internal Func<float[]> read;
    internal Action<float[]> write;
    internal float[] from, to;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease) { return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
    public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }

    /// <summary>Advances the tween; true once it has finished.</summary>
    internal bool Advance()
    {
        if (target == null) return true;
        float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (delay > 0) { delay -= dt; return false; }
        if (!started) { started = true; from = read(); }
        elapsed += dt;
        float t = Mathf.Clamp01(elapsed / Mathf.Max(duration, 1e-4f));
        if (pingPong) { float cycle = elapsed / Mathf.Max(duration, 1e-4f) % 2f; t = cycle <= 1 ? cycle : 2 - cycle; }
        float[] now = new float[to.Length];
        for (int i = 0; i < to.Length; i++) now[i] = from[i] + (to[i] - from[i]) * t;
        write(now);
        return !pingPong && elapsed >= duration;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tween.Advance()) continue;
            tweens.Remove(tween);
            if (tween.target != null && tween.onComplete != null) tween.onComplete();
        }
    }

    internal static void Reset() { tweens.Clear(); runner = null; }

    static LTDescr Add(GameObject target, float duration, Func<float[]> read, Action<float[]> write, params float[] to)
    {
        if (runner == null)
        {
            GameObject host = new GameObject("~LeanTween");
            DontDestroyOnLoad(host);
            runner = host.AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr { target = target, duration = duration, read = read, write = write, to = to };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, () => new[] { t.localScale.x, t.localScale.y, t.localScale.z },
            v => t.localScale = new Vector3(v[0], v[1], v[2]), to.x, to.y, to.z);
    }

    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        Transform t = go.transform;
        return Add(go, time, () => new[] { t.localPosition.y },
            v => t.localPosition = new Vector3(t.localPosition.x, v[0], t.localPosition.z), to);
    }

    /// <summary>Fades the alpha of the object's sprite colour.</summary>
    public static LTDescr alpha(GameObject go, float to, float time)
    {
        SpriteRenderer r = go.GetComponent<SpriteRenderer>();
        return Add(go, time, () => new[] { r.color.a }, v => r.color = new Color(r.color.r, r.color.g, r.color.b, v[0]), to);
    }
}
