// Stand-in for the engine: the vector, colour and number helpers the scripts use.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 back => new Vector3(0, 0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    /// <summary>Holds its rotation as Euler angles in degrees, each kept within 0..360.</summary>
    public struct Quaternion
    {
        /// <summary>
        /// Stores degrees wrapped to 0..360, and rotating just adds to them, unlike Unity's
        /// Quaternion, which holds the x, y, z, w of a unit quaternion.
        /// </summary>
        public Vector3 eulerAngles;

        public Quaternion(Vector3 euler)
        {
            eulerAngles = new Vector3(Grados(euler.x), Grados(euler.y), Grados(euler.z));
        }

        static float Grados(float angulo) => ((angulo % 360) + 360) % 360;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) => azar.Next(min, max);
    }
}
