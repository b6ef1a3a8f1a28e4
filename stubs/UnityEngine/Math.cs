// Stand-in for the Unity engine, so that the game's scripts run without it:
// vectors, rotations and colours; System.Numerics does the arithmetic, angles are in degrees.
using System;
using Numerics = System.Numerics;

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

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        internal Numerics.Vector3 ToNumerics() => new Numerics.Vector3(x, y, z);
        internal static Vector3 From(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // equal within 1e-5, as in Unity
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).ToNumerics().LengthSquared() < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

        // lands exactly on the target
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.ToNumerics().Length();
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return current + toTarget * (maxDistanceDelta / distance);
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

        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        Quaternion(Numerics.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        Numerics.Quaternion ToNumerics() => new Numerics.Quaternion(x, y, z, w);

        /// <summary>
        /// identity is internal here and the only constructor takes a System.Numerics value, so
        /// game scripts can neither write Quaternion.identity nor build one from four numbers, both
        /// of which Unity allows.
        /// </summary>
        internal static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.ToNumerics()), angle * MathF.PI / 180));
        }

        // turns about z, then x, then y
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float dot = MathF.Min(MathF.Abs(Numerics.Quaternion.Dot(from.ToNumerics(), to.ToNumerics())), 1);
            float angle = 2 * MathF.Acos(dot) * 180 / MathF.PI;
            if (angle <= maxDegreesDelta)
            {
                return to;
            }
            return new Quaternion(Numerics.Quaternion.Slerp(from.ToNumerics(), to.ToNumerics(), maxDegreesDelta / angle));
        }

        /// <summary>
        /// Internal here, so game scripts cannot call it, unlike Unity's public Quaternion.Inverse.
        /// </summary>
        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(Numerics.Quaternion.Inverse(q.ToNumerics()));
        }

        // forward along the direction, keeping up
        internal static Quaternion LookRotation(Vector3 direction)
        {
            // Internal here and without an up argument, while Unity's Quaternion.LookRotation is
            // public and takes an optional up vector.
            Numerics.Vector3 forward = Numerics.Vector3.Normalize(direction.ToNumerics());
            Numerics.Vector3 right = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(Numerics.Vector3.UnitY, forward));
            Numerics.Vector3 up = Numerics.Vector3.Cross(forward, right);
            var basis = new Numerics.Matrix4x4(
                right.X, right.Y, right.Z, 0,
                up.X, up.Y, up.Z, 0,
                forward.X, forward.Y, forward.Z, 0,
                0, 0, 0, 1);
            return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(basis));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.ToNumerics() * b.ToNumerics());
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return Vector3.From(Numerics.Vector3.Transform(v.ToNumerics(), q.ToNumerics()));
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
    }
}
