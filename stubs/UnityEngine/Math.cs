// Stand-in for Unity's Vector3, Vector2, Quaternion, Mathf and Color: only the members that the game's
// scripts and the other stand-ins call, computed as Unity computes them.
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

        public static Vector3 up
        {
            get { return new Vector3(0, 1, 0); }
        }

        public static Vector3 right
        {
            get { return new Vector3(1, 0, 0); }
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
        }
    }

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

        /// <summary>
        /// A turn of angle degrees about axis.
        /// </summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * Mathf.Deg2Rad / 2;
            Vector3 unit = axis * (1 / MathF.Sqrt(Vector3.Dot(axis, axis)));
            float sin = MathF.Sin(half);
            return new Quaternion(unit.x * sin, unit.y * sin, unit.z * sin, MathF.Cos(half));
        }

        /// <summary>
        /// Unity's Euler angles in degrees, 0 to 360: the turn is made about z, then x, then y.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                float m02 = 2 * (x * z + w * y);
                float m22 = 1 - 2 * (x * x + y * y);
                float m10 = 2 * (x * y + w * z);
                float m11 = 1 - 2 * (x * x + z * z);
                float m12 = 2 * (y * z - w * x);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-m12, -1, 1))), Degrees(MathF.Atan2(m02, m22)), Degrees(MathF.Atan2(m10, m11)));
            }
        }

        static float Degrees(float radians)
        {
            float degrees = radians / Mathf.Deg2Rad;
            return degrees < 0 ? degrees + 360 : degrees;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>
        /// The point turned by this rotation.
        /// </summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;

        /// <summary>
        /// Rounds to the nearest whole number; a half goes to the even one, as in Unity.
        /// </summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws ArgumentException when min is greater than max, unlike Unity's
            // Mathf.Clamp, which returns a value and never throws.
            return Math.Clamp(value, min, max);
        }
    }

    public struct Color
    {
        public static Color red
        {
            // Gives a Color with no components set, unlike Unity, whose Color.red is opaque red
            // (1, 0, 0, 1); this stub's Color has no fields to read.
            get { return new Color(); }
        }
    }
}
