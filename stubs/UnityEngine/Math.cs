// A plain stand-in for the Unity engine, not the engine itself: vectors, rotations, Mathf, Random and
// Time. Own code; System.Numerics does the vector and rotation work.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => ((N.Vector3)this).Length();
        /// <summary>
        /// Normalizing a zero vector divides by zero and gives NaN components in this stub, unlike
        /// Unity, which returns the zero vector when the vector is too small.
        /// </summary>
        public Vector3 normalized => N.Vector3.Normalize(this);

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator -(Vector3 a) => -(N.Vector3)a;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
        public static Quaternion operator *(Quaternion a, Quaternion b) => (N.Quaternion)a * (N.Quaternion)b;
        public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);

        /// <summary>Unity's order: z, then x, then y.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            return N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad);
        }

        /// <summary>Looks along forward, with no roll about it.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            return Euler(new Vector3(Degrees(Math.Asin(-f.y)), Degrees(Math.Atan2(f.x, f.z)), 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return N.Quaternion.Slerp(a, b, Math.Clamp(t, 0, 1));
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Mathf.Deg2Rad);
        }

        /// <summary>Each angle from 0 to 360, read off the turned axes.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 right = this * new Vector3(1, 0, 0), up = this * new Vector3(0, 1, 0), forward = this * new Vector3(0, 0, 1);
                return new Vector3(Degrees(Math.Asin(Math.Clamp(-forward.y, -1, 1))), Degrees(Math.Atan2(forward.x, forward.z)), Degrees(Math.Atan2(right.y, up.y)));
            }
        }

        static float Degrees(double radians)
        {
            // From 0 up to 360: a tiny negative angle, or -0, reads 0.
            float degrees = (float)(radians * 180 / Math.PI);
            return degrees < 0 ? (degrees + 360) % 360 : Math.Abs(degrees);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        /// <summary>1 for 0 too.</summary>
        public static float Sign(float f)
        {
            return f >= 0 ? 1 : -1;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min up to max, without max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    /// <summary>
    /// deltaTime is the same 0.02 everywhere in this stub, unlike Unity, where it is the last
    /// frame's measured time, and fixedDeltaTime inside FixedUpdate.
    /// </summary>
    public static class Time
    {
        /// <summary>A frame is 0.02 s of game time.</summary>
        public static float deltaTime => 0.02f;
    }
}
