// Stand-in for the Unity engine (not the engine): the screen, camera and input, sound, particles,
// animation, looks, logs and the application, as plain as the game's scripts and the example need.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        public const int width = 1280;
        public const int height = 720;
    }

    /// <summary>Maps world points to screen points and back by one fixed scale (the screen's height
    /// holds twice orthographicSize), the camera's position at the screen's middle; a screen point's
    /// z is its depth in front of the camera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 9f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float Scale => Screen.height / (2f * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * Scale + Screen.width / 2f, (p.y - c.y) * Scale + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - Screen.width / 2f) / Scale + c.x, (p.y - Screen.height / 2f) / Scale + c.y, p.z + c.z);
        }
    }

    /// <summary>The host puts the pointer here.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>Records the triggers it was given, in order.</summary>
    public class Animator : Behaviour
    {
        public readonly System.Collections.Generic.List<string> triggers = new System.Collections.Generic.List<string>();

        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    /// <summary>Placeholder art: a name and nothing more.</summary>
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    /// <summary>Placeholder art: a name and nothing more.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    /// <summary>Logs go to the standard error, so that the standard output holds what the screen shows.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public static class Application
    {
        /// <summary>Raised by Quit: the host stops.</summary>
        public static event Action quitting;

        /// <summary>A folder that stays from one run to the next; a host or a test may point it
        /// elsewhere.</summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "CannonGame");

        public static void Quit() => quitting?.Invoke();
    }
}
