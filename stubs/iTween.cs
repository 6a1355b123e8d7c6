// Stand-in for the iTween library: Hash and ScaleTo, run each frame by the engine stand-in's Engine.Step.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum LoopType { none, pingPong }

    GameObject target;
    Vector3 from, to;
    LoopType loop;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Scales localScale toward x and y over one second; while the object's scale tween runs, a new call leaves it as it is.
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        if (Engine.ticks.Exists(t => t.Target is iTween running && running.target == target)) return;
        Vector3 scale = target.transform.localScale;
        var tween = new iTween
        {
            target = target,
            from = scale,
            to = new Vector3(Convert.ToSingle(args["x"] ?? scale.x), Convert.ToSingle(args["y"] ?? scale.y), scale.z),
            loop = args["looptype"] is LoopType loop ? loop : LoopType.none
        };
        Engine.ticks.Add(tween.Tick);
    }

    bool Tick(float scaled, float plain)
    {
        elapsed += scaled;
        float t = loop == LoopType.pingPong ? 1 - Math.Abs(elapsed % 2 - 1) : Math.Min(1, elapsed);
        target.transform.localScale = Vector3.LerpUnclamped(from, to, t);
        return loop == LoopType.pingPong || elapsed < 1;
    }
}
