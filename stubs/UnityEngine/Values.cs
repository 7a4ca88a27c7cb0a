// Stand-in for Unity's value types and static services (vectors, colours, Time, Random, Debug, Screen,
// Application, Input): the members src/ calls.
using System;
using System.IO;

namespace UnityEngine
{
    [Serializable]
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public override string ToString() => "(" + x + ", " + y + ")";
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    /// <summary>Kept as Euler angles: the project only sets, turns and compares rotations.</summary>
    [Serializable]
    public struct Quaternion
    {
        [SerializeField] Vector3 euler;
        public static Quaternion identity => new Quaternion();
        public Vector3 eulerAngles => euler;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { euler = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        internal static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

        /// <summary>
        /// This stub takes the root of the squared per-axis differences, each measured the short
        /// way round, so Euler(90, 90, 0) against identity gives about 127.3; Unity instead
        /// measures the single rotation that turns a into b.
        /// </summary>
        public static float Angle(Quaternion a, Quaternion b)
        {
            float Delta(float p, float q) { float d = Math.Abs(Wrap(p - q)); return Math.Min(d, 360 - d); }
            var dx = Delta(a.euler.x, b.euler.x);
            var dy = Delta(a.euler.y, b.euler.y);
            var dz = Delta(a.euler.z, b.euler.z);
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        static float Wrap(float angle) => ((angle % 360) + 360) % 360;
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    [Serializable]
    public struct Rect
    {
        float xMin, yMin, w, h;
        public Rect(float x, float y, float width, float height) { xMin = x; yMin = y; w = width; h = height; }
        public float width => w;
        public float height => h;
        public Vector2 size => new Vector2(w, h);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime => Runtime.DeltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Runtime.Log.WriteLine(message);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 in this stub, whereas Unity reports the real screen or
        /// window size.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; }
    }

    public enum SystemLanguage { English, ChineseSimplified }

    public static class Application
    {
        /// <summary>The environment variable that names the folder the game saves into.</summary>
        internal const string DataPathVariable = "GAME_DATA_PATH";

        public static string persistentDataPath
        {
            get
            {
                // This stub reads the path from GAME_DATA_PATH, or falls back to a folder in the
                // user profile, and creates it on each read; Unity gives a fixed per-platform
                // folder.
                var path = Environment.GetEnvironmentVariable(DataPathVariable);
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-studio");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>Follows LANG: zh gives Chinese, anything else English.</summary>
        public static SystemLanguage systemLanguage =>
            (Environment.GetEnvironmentVariable("LANG") ?? string.Empty).StartsWith("zh", StringComparison.OrdinalIgnoreCase)
                ? SystemLanguage.ChineseSimplified
                : SystemLanguage.English;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum KeyCode { None, A, D, S, Space }

    /// <summary>There is no keyboard: the player's input is the touch screen, given as commands.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => false;
        public static bool GetKeyDown(KeyCode key) => false;
    }
}
