// Stand-in for the Unity engine's math types (UnityEngine): vectors, rotations, colours and random
// numbers, with only the members that the game's scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        internal Vector3(System.Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }

        internal System.Numerics.Vector3 N { get { return new System.Numerics.Vector3(x, y, z); } }

        public static Vector3 zero { get { return new Vector3(); } }

        public float magnitude { get { return N.Length(); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.N + b.N); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.N - b.N); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.N * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

        public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
    }

    public struct Quaternion
    {
        internal const float Rad = MathF.PI / 180;
        public float x, y, z, w;

        internal Quaternion(System.Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }

        internal System.Numerics.Quaternion N { get { return new System.Numerics.Quaternion(x, y, z, w); } }

        internal static Quaternion identity { get { return new Quaternion(System.Numerics.Quaternion.Identity); } }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion(System.Numerics.Quaternion.Lerp(a.N, b.N, Math.Clamp(t, 0, 1)));
        }
    }

    /// <summary>
    /// This stub's Color has no alpha field; Unity's three-argument constructor sets alpha to 1.
    /// </summary>
    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        public static float Sin(float f) { return MathF.Sin(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }

        /// <summary>From min to max, both ends included.</summary>
        public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = random.NextDouble() * 2 * Math.PI, length = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(length * Math.Cos(angle)), (float)(length * Math.Sin(angle)));
            }
        }
    }
}
