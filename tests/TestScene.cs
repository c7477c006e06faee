using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scenes on the engine stand-in the way the game's scenes hold them, and plays input into them.</summary>
static class TestScene
{
    /// <summary>Clears the engine, sets the game's build order and makes the main camera.</summary>
    public static void New()
    {
        Host.Reset();
        Host.SetBuildOrder(Program.BuildOrder);
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>An object at (x, y) with a 1 x 1 sprite and the given components.</summary>
    public static GameObject Sprite(string name, float x = 0, float y = 0, params Type[] types)
    {
        var o = new GameObject(name, typeof(SpriteRenderer));
        o.GetComponent<SpriteRenderer>().sprite = new Sprite(name);
        o.transform.position = new Vector3(x, y, 0);
        foreach (Type t in types) o.AddComponent(t);
        return o;
    }

    /// <summary>A tk2dButton at (x, y) that sends actionDown to target.</summary>
    public static GameObject Button(string name, GameObject target, string actionDown, float x = 0, float y = 0)
    {
        GameObject o = Sprite(name, x, y, typeof(BoxCollider));
        tk2dButton b = o.AddComponent<tk2dButton>();
        b.targetObject = target;
        b.ActionDown = actionDown;
        return o;
    }

    /// <summary>Sets a field as the scene file does, private serialized ones included.</summary>
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    public static void Press(float x, float y) { Host.mousePosition = Host.ToScreen(x, y); Host.mouseHeld = true; Host.Step(); }
    public static void Move(float x, float y) { Host.mousePosition = Host.ToScreen(x, y); Host.Step(); }
    public static void Release() { Host.mouseHeld = false; Host.Step(); }
    public static void Click(float x, float y) { Press(x, y); Release(); }
    public static void Seconds(float s) => Host.Step((int)Math.Ceiling(s * 60));
}
