// Stand-in for the game engine (not the engine): vectors, rotations, colours and the Mathf helpers
// that the scripts in src/ call. System.Numerics does the rotation maths.
using System;
using System.Globalization;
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

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        /// <summary>
        /// In this stub, == compares each component exactly. In Unity, == on Vector3 treats vectors
        /// within a tiny tolerance as equal. Equals is exact in both, and xUnit's Assert.Equal uses
        /// it.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;

        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    // Euler angles in degrees, turned about z, then x, then y.
    public struct Quaternion
    {
        const float Degrees = 180 / MathF.PI;

        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        N.Quaternion Numeric => new N.Quaternion(x, y, z, w);

        static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        public static Quaternion Euler(Vector3 euler) =>
            From(N.Quaternion.CreateFromYawPitchRoll(euler.y / Degrees, euler.x / Degrees, euler.z / Degrees));

        public Vector3 eulerAngles
        {
            get
            {
                var m = N.Matrix4x4.CreateFromQuaternion(Numeric);
                return new Vector3(
                    Angle(MathF.Asin(Math.Clamp(-m.M32, -1, 1))), Angle(MathF.Atan2(m.M31, m.M33)), Angle(MathF.Atan2(m.M12, m.M22)));
            }
        }

        static float Angle(float radians) => ((radians * Degrees) % 360 + 360) % 360;

        // Faces along forward with no roll.
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward.magnitude == 0) return identity;
            return Euler(new Vector3(
                MathF.Asin(-forward.y / forward.magnitude) * Degrees, MathF.Atan2(forward.x, forward.z) * Degrees, 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(N.Quaternion.Slerp(a.Numeric, b.Numeric, Math.Clamp(t, 0, 1)));

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.Numeric);
            return new Vector3(v.X, v.Y, v.Z);
        }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => a < b ? a : b;

        // Eases current toward target like a critically damped spring that settles in about
        // smoothTime seconds, over this frame's Time.deltaTime.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float omega = 2 / Math.Max(0.0001f, smoothTime), step = omega * Time.deltaTime;
            float decay = 1 / (1 + step + 0.48f * step * step + 0.235f * step * step * step);
            float offset = current - target, pull = (currentVelocity + omega * offset) * Time.deltaTime;
            currentVelocity = (currentVelocity - omega * pull) * decay;
            float result = target + (offset + pull) * decay;
            if (target > current == result > target)
            {
                currentVelocity = 0;
                return target;
            }
            return result;
        }
    }

    /// <summary>
    /// As a record struct, two colours here are equal only when all four channels match exactly.
    /// Unity's == on Color allows a tiny tolerance.
    /// </summary>
    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);

        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);

        public static Color blue => new Color(0, 0, 1, 1);

        /// <summary>
        /// This stub prints each channel with default float formatting, where Unity writes three
        /// decimals, as in RGBA(1.000, 1.000, 1.000, 1.000).
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
    }

    // A screen rectangle in pixels, from the lower left.
    public readonly record struct Rect(float x, float y, float width, float height)
    {
        public Vector2 center => new Vector2(x + width / 2, y + height / 2);

        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }
}
