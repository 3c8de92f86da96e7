// Stand-in of UnityEngine's value types and static helpers, not Unity itself: only what the scripts call.
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Mathf
    {
        public static float Floor(float f) => System.MathF.Floor(f);

        public static int FloorToInt(float f) => (int)System.MathF.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The upper bound is left out, as Unity does for ints.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    /// <summary>Saved values, kept in memory; a key never set reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

        public static int GetInt(string key) => prefs.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => prefs[key] = value;
    }

    public record struct Vector2(float x, float y);

    /// <summary>
    /// Record equality here compares each component exactly, unlike Unity's Vector3 ==, which
    /// treats nearly equal vectors as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(new N.Vector3(a.x, a.y, a.z), new N.Vector3(b.x, b.y, b.z));

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    /// <summary>
    /// Record equality compares the four components exactly, unlike Unity's Quaternion ==, which
    /// compares rotations by their dot product within a tolerance.
    /// </summary>
    public record struct Quaternion(float x, float y, float z, float w)
    {
        const float Radians = System.MathF.PI / 180;

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        /// <summary>Degrees, turned about z, then x, then y, as Unity does.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            From(N.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));

        /// <summary>The Euler angles, 0 to 360 degrees, that Euler turns back into this rotation.</summary>
        public Vector3 eulerAngles => new Vector3(
            Degrees(System.MathF.Asin(System.Math.Clamp(2 * (w * x - y * z), -1, 1))),
            Degrees(System.MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
            Degrees(System.MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

        static float Degrees(float radians) => (radians / Radians % 360 + 360) % 360;

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            From(N.Quaternion.Slerp(new N.Quaternion(a.x, a.y, a.z, a.w), new N.Quaternion(b.x, b.y, b.z, b.w), System.Math.Clamp(t, 0, 1)));

        /// <summary>Turns z toward forward with y up; a zero vector gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var z = new N.Vector3(forward.x, forward.y, forward.z);
            if (z == N.Vector3.Zero) return identity;
            z = N.Vector3.Normalize(z);
            var x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            var y = N.Vector3.Cross(z, x);
            return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
        }
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color green => new Color(0, 1, 0, 1);
    }
}
