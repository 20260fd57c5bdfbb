// Stands in for the Unity engine: vectors, colours and the number helpers the scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        /// <summary>
        /// Compares exactly, component by component, unlike Unity, whose == counts two vectors
        /// within a tiny distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vector2 a, Vector2 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector2 && this == (Vector2)other;
        }

        public override int GetHashCode()
        {
            return x.GetHashCode() ^ y.GetHashCode();
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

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

        /// <summary>
        /// Steps from current towards target by at most maxDistanceDelta and lands exactly on it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = Add(target, current, -1);
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (length <= maxDistanceDelta || length == 0)
            {
                return target;
            }
            return Add(current, d, maxDistanceDelta / length);
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        /// <summary>
        /// a plus b times f, for the stand-in's own sums.
        /// </summary>
        internal static Vector3 Add(Vector3 a, Vector3 b, float f)
        {
            return new Vector3(a.x + b.x * f, a.y + b.y * f, a.z + b.z * f);
        }

        public override string ToString()
        {
            // Drops trailing zeros, printing (0, 1, 0), unlike Unity, which prints each component
            // with fixed decimals.
            return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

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

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0, 1); }
        }

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public override string ToString()
        {
            // Prints the plain float values, as in RGBA(1, 0, 0, 1), unlike Unity, which formats
            // each channel with fixed decimals.
            return FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// Both bounds can be drawn.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * random.Next(0, 16777217) / 16777216f;
        }

        /// <summary>
        /// max is never drawn.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }
}
