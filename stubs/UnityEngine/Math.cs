// Stand-in for the Unity engine's math types (vectors, rotations, rectangles); System.Numerics does the arithmetic.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float this[int index]
        {
            // Any index other than 0 or 1 reads or writes z here, whereas Unity throws
            // IndexOutOfRangeException for an index outside 0 to 2.
            get { return index == 0 ? x : index == 1 ? y : z; }
            set { if (index == 0) x = value; else if (index == 1) y = value; else z = value; }
        }

        public float magnitude { get { return ToNumerics().Length(); } }

        public void Normalize()
        {
            float m = magnitude;
            this = m > 1e-5f ? this / m : zero;
        }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        /// <summary>The angle in degrees between two directions, 0 to 180.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            if (d < 1e-10f) return 0;
            float c = N.Vector3.Dot(from.ToNumerics(), to.ToNumerics()) / d;
            return (float)(Math.Acos(Math.Clamp(c, -1f, 1f)) * 180 / Math.PI);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        internal N.Vector3 ToNumerics() { return new N.Vector3(x, y, z); }
        internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>A rotation. Euler angles apply z, then x, then y, in degrees, as in the engine.</summary>
    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3(1, 0, 0);
                float pitch = (float)Math.Asin(Math.Clamp(-f.y, -1f, 1f));
                return new Vector3(Wrap(pitch), Wrap(Mathf.Atan2(f.x, f.z)), Wrap(Mathf.Atan2(r.y, u.y)));
            }
        }

        static float Wrap(float radians)
        {
            float d = radians * Mathf.Rad2Deg % 360;
            return d < 0 ? d + 360 : d;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion { q = a.q * b.q }; }
        public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.ToNumerics(), a.q)); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public float xMin { get { return x; } }
        public float yMin { get { return y; } }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
    }
}
