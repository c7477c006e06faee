// Stand-in for iTween: RotateBy spins the object about z by the given turns (times 360 degrees)
// evenly over the given time, from a component it adds to the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    float degreesPerSecond, remaining;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.remaining = Convert.ToSingle(args["time"]);
        tween.degreesPerSecond = Convert.ToSingle(args["z"]) * 360 / tween.remaining;
    }

    void Update()
    {
        float step = Math.Min(Time.deltaTime, remaining);
        remaining -= step;
        transform.Rotate(new Vector3(0, 0, degreesPerSecond * step));
        if (remaining <= 0) Destroy(this);
    }
}
