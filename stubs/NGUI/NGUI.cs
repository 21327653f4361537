// Stand-in for NGUI (the UI library): labels, sprites, textures, sliders, toggles, the position and
// alpha tweeners with their finish callbacks, EventDelegate and NGUITools, as the scripts call them.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour { public string text = ""; }
public class UISprite : MonoBehaviour { public string spriteName; }
public class UITexture : MonoBehaviour { public Texture mainTexture; }
public class UIToggle : MonoBehaviour { public bool value; }

public class UISlider : MonoBehaviour
{
    public float value;
    public float sliderValue { get { return value; } set { this.value = value; } }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback callback) { this.callback = callback; }
    public void Execute() { callback(); }
    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
}

/// <summary>Plays from its start value to its end value over duration (unscaled time) while enabled, then runs onFinished.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    protected float factor;

    void Update()
    {
        factor += Time.unscaledDeltaTime / Mathf.Max(duration, 1e-4f);
        if (factor > 0.9999f) factor = 1;
        OnUpdate(factor);
        if (factor < 1) return;
        enabled = false;
        foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to;
    public float value = 1f;
    protected override void OnUpdate(float f) { value = Mathf.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.duration = duration;
        tween.factor = 0;
        tween.enabled = true;
        return tween;
    }
}

public static class NGUITools
{
    public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
