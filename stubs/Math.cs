// Stand-in for the Unity engine: vectors, rotations, colours and the math helpers the game calls.
using System;

namespace UnityEngine
{
    /// <summary>
    /// A two-component value, as input actions give it.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// A point or direction in the world.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            // Only an exact zero length gives zero here; Unity also returns zero for lengths below
            // 1e-5.
            get { return magnitude > 0 ? this / magnitude : zero; }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }
    }

    /// <summary>
    /// A rotation, as a unit quaternion.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>
        /// Degrees about z, then x, then y.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return Axis(0, 1, 0, euler.y) * Axis(1, 0, 0, euler.x) * Axis(0, 0, 1, euler.z);
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Euler(new Vector3(x, y, z));
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        private static Quaternion Axis(float x, float y, float z, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + w t + q x t, with t = 2 (q x v)
            Vector3 t = new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2;
            Vector3 c = new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
            return v + t * q.w + c;
        }
    }

    /// <summary>
    /// An RGBA colour.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    /// <summary>
    /// Float math as the engine does it.
    /// </summary>
    public static class Mathf
    {
        /// <summary>
        /// Halves round to the even number.
        /// </summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }

        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws when min exceeds max; Unity's Mathf.Clamp does not throw.
            return Math.Clamp(value, min, max);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }

    /// <summary>
    /// Random numbers.
    /// </summary>
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            // max is never returned here, while Unity's float Random.Range can return max.
            return min + (float)generator.NextDouble() * (max - min);
        }
    }
}
