// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call,
// written from their use of them. Vectors, turns, colours and random numbers.
using System;

namespace UnityEngine
{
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

        public override string ToString()
        {
            // z is left out here, unlike Unity's Vector3.ToString, which prints all three parts.
            return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")";
        }
    }

    // A turn about z only: the game is flat, so x and y turns are dropped.
    public struct Quaternion
    {
        internal float angle;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { angle = z };
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return Euler(0, 0, a.angle + b.angle);
        }

        public static Vector3 operator *(Quaternion turn, Vector3 v)
        {
            double radians = turn.angle * Math.PI / 180;
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }

        public override string ToString()
        {
            // Only the z angle in degrees is printed here, unlike Unity, which prints the four
            // parts x, y, z and w.
            return angle.ToString("0");
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Floats may give either end; ints never give max.
        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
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

        public override string ToString()
        {
            return "rgba(" + r.ToString("0.00") + ", " + g.ToString("0.00") + ", " + b.ToString("0.00") + ", " + a.ToString("0.00") + ")";
        }
    }

    // Blends evenly from the first colour at 0 to the second at 1.
    public class Gradient
    {
        public Color from;
        public Color to;

        public Color Evaluate(float time)
        {
            time = Math.Clamp(time, 0f, 1f);
            return new Color(from.r + (to.r - from.r) * time, from.g + (to.g - from.g) * time,
                from.b + (to.b - from.b) * time, from.a + (to.a - from.a) * time);
        }
    }
}
