// Stand-in for the Unity engine's runtime services: time, screen, input, saved prefs, resources,
// logging, the platform, coroutine waits and the attributes the scripts carry.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Always 1920 by 1080, unlike Unity, which reports the actual screen or window size.
    /// </summary>
    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static string identifier => "com.cupcakes.maker";
        public static void Quit() => Host.quit = true;
        /// <summary>
        /// Records the URL for the host instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Host.openedURL = url;
    }

    public static class PlayerPrefs
    {
        public static int GetInt(string key, int defaultValue = 0) => Host.prefs.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Host.prefs[key] = value;
    }

    public static class Resources
    {
        /// <summary>What the host registered under that name.</summary>
        public static Object Load(string path) => Host.resources.TryGetValue(path, out Object o) ? o : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum KeyCode { None, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition => Host.mousePosition;
        public static Vector3 acceleration => Host.acceleration;
        public static Touch[] touches => Host.touches.ToArray();
        public static int touchCount => Host.touches.Length;
        /// <summary>
        /// Only the left button, 0, is ever reported here, unlike Unity, which also tracks the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Host.mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && Host.mouseUp;
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct LayerMask { public int value; }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type;
        public RequireComponent(Type type) { m_Type = type; }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
