// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Random): 2D, only the
// members that the game calls. A rotation is kept as its Euler angles.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float distance = d.magnitude;
            return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// In this stub eulerAngles is a plain field, so a rotation keeps its angles exactly as
        /// given; Unity's Quaternion stores x, y, z and w instead and computes eulerAngles from
        /// them.
        /// </summary>
        public Vector3 eulerAngles;
        public static Quaternion identity => default;
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();
        // Both bounds can be drawn; reversed bounds are allowed.
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
        // The maximum is excluded.
        public static int Range(int min, int max) => min + (int)(source.NextDouble() * (max - min));
    }
}
