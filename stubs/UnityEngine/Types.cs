// Plain stand-in for Unity's value types and static services (math, random, time, screen, input,
// PlayerPrefs, logging, device calls). Device calls print one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Holds Euler angles in place of Unity's x, y, z, w components, so this stub offers no
        /// rotation maths.
        /// </summary>
        public Vector3 euler;
        public static Quaternion Euler(Vector3 e) { return new Quaternion { euler = e }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
        public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0, length); }

        /// <summary>Critically damped spring, as Unity computes it (no speed limit, Time.deltaTime step).</summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float deltaTime = Time.deltaTime;
            smoothTime = Math.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target;
            float originalTo = target;
            target = current - change;
            float temp = (currentVelocity + omega * change) * deltaTime;
            currentVelocity = (currentVelocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if (originalTo - current > 0f == output > originalTo)
            {
                output = originalTo;
                currentVelocity = (output - originalTo) / deltaTime;
            }
            return output;
        }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>Host side: seeds the generator so a run repeats.</summary>
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// The result never reaches max here because NextDouble stays below 1, whereas Unity's
        /// float Range can return max itself.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (v.x * v.x + v.y * v.y + v.z * v.z <= 1) return v;
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = Engine.FrameTime;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable in this stub so a host can pick a screen size; in Unity, width and height are
        /// read-only.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Application
    {
        /// <summary>
        /// Always true here; in Unity it is false in the Editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static int loadedLevel { get; internal set; }
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("[device] open url " + url); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("" + message); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Engine.Print("[device] vibrate"); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static bool held, down;
        static float axisX;
        static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition { get; private set; } = new Vector3(540, 960, 0);

        /// <summary>
        /// The button index is ignored in this stub, so every button reads as the one simulated
        /// press; Unity tracks each button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButton(int button) { return held || down; }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        /// <summary>"Mouse X" is the mouse's move this frame in pixels times Unity's default sensitivity 0.1.</summary>
        public static float GetAxis(string axis) { return axis == "Mouse X" ? axisX : 0; }

        internal static void Clear() { held = down = false; axisX = 0; touches.Clear(); mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0); }
        internal static void Press() { down = true; }
        internal static void Hold(bool on, bool touch = false)
        {
            if (on) { Clear(); down = true; if (touch) touches.Add(new Touch { phase = TouchPhase.Began }); }
            else touches.Clear();
            held = on;
        }
        internal static void Move(float dx)
        {
            mousePosition = mousePosition + new Vector3(dx, 0, 0);
            axisX = dx * 0.1f;
        }
        internal static void Swipe(float dx)
        {
            mousePosition = mousePosition + new Vector3(dx, 0, 0);
            touches.Clear();
            touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) });
        }
        internal static void EndFrame()
        {
            down = false;
            axisX = 0;
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { phase = TouchPhase.Stationary };
        }
    }

    /// <summary>Keys keep int, float and string values apart, as Unity does; kept in the file the host names.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, KeyValuePair<char, string>> values = new Dictionary<string, KeyValuePair<char, string>>();
        static string file;

        /// <summary>Host side: the file the prefs live in; what it holds is loaded now.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length == 3) values[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
            }
        }

        static string Get(string key, char type) { return values.TryGetValue(key, out var v) && v.Key == type ? v.Value : null; }
        /// <summary>
        /// Every change is written to the file at once in this stub, while Unity keeps changes in
        /// memory until Save is called or the application quits.
        /// </summary>
        static void Set(string key, char type, string value) { values[key] = new KeyValuePair<char, string>(type, value); Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key) { string v = Get(key, 'f'); return v == null ? 0 : float.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key) { return Get(key, 's') ?? ""; }
        public static void SetString(string key, string value) { Set(key, 's', value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        /// <summary>Host side: a key's type and value, for reading a run.</summary>
        public static string Describe(string key)
        {
            return values.TryGetValue(key, out var v) ? (v.Key == 'i' ? "int " : v.Key == 'f' ? "float " : "string ") + v.Value : "(none)";
        }
        public static void DeleteKey(string key) { values.Remove(key); Save(); }

        public static void Save()
        {
            if (file == null) return;
            var sb = new StringBuilder();
            foreach (var kv in values) sb.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
            File.WriteAllText(file, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get; internal set; }
    }
}
