// Stand-in for the LeanTween library: move, delayedCall and the two eases the scripts name, run
// each frame by the engine stand-in's Engine.Step.
using System;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutBounce, easeInElastic }

public class LTDescr
{
    internal float time, elapsed;
    internal bool ignoreTimeScale;
    internal LeanTweenType ease;
    internal Action<float> apply;

    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setIgnoreTimeScale(bool useUnscaledTime) { ignoreTimeScale = useUnscaledTime; return this; }

    internal bool Tick(float scaled, float plain)
    {
        elapsed += ignoreTimeScale ? plain : scaled;
        float t = Math.Min(1, elapsed / time);
        apply(t < 1 ? Ease(t) : 1);
        return t < 1;
    }

    float Ease(float t) => ease switch
    {
        LeanTweenType.easeInElastic => t == 0 ? 0 : -MathF.Pow(2, 10 * t - 10) * MathF.Sin((10 * t - 10.75f) * 2 * MathF.PI / 3),
        LeanTweenType.easeInOutBounce => t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2,
        _ => t
    };

    static float Bounce(float t) =>
        t < 1 / 2.75f ? 7.5625f * t * t
        : t < 2 / 2.75f ? 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f
        : t < 2.5f / 2.75f ? 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f
        : 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
}

public static class LeanTween
{
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        Vector3 from = rectTrans.position;
        return Add(new LTDescr { time = time, apply = t => rectTrans.position = Vector3.LerpUnclamped(from, to, t) });
    }

    public static LTDescr delayedCall(float delayTime, Action callback) =>
        Add(new LTDescr { time = delayTime, apply = t => { if (t == 1) callback(); } });

    static LTDescr Add(LTDescr tween)
    {
        Engine.ticks.Add(tween.Tick);
        return tween;
    }
}
