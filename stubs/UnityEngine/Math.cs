// Stand-in for Unity's Vector3, Quaternion and Mathf, not Unity rebuilt: only the members that the
// game's scripts, the example and the tests call. Quaternion here keeps Euler angles, applied as
// Unity applies them (z, then x, then y), in Unity's left-handed axes.
using System;
using System.Globalization;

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
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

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
        /// <summary>
        /// Compares components exactly, unlike Unity, whose == also treats vectors less than about
        /// 1e-5 apart as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }
        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }
        public override bool Equals(object other)
        {
            return other is Vector3 && this == (Vector3)other;
        }
        public override int GetHashCode()
        {
            return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        }
        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            return current + (target - current) * (maxDistanceDelta / distance);
        }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        Vector3 angles;

        /// <summary>
        ///  Each angle in degrees from 0 up to 360
        /// </summary>
        public Vector3 eulerAngles
        {
            // Returns the stored angles wrapped into 0 to 360, so Euler(-90, 0, 0) gives (270, 0,
            // 0). Unity derives eulerAngles from a quaternion and can return a different triple
            // for the same rotation.
            get { return new Vector3(wrap(angles.x), wrap(angles.y), wrap(angles.z)); }
        }
        static float wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
        static float degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }
        public static Quaternion Euler(Vector3 euler)
        {
            Quaternion rotation = new Quaternion();
            rotation.angles = euler;
            return rotation;
        }
        public static Quaternion LookRotation(Vector3 forward)
        {
            double flat = Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler(new Vector3(-degrees(Math.Atan2(forward.y, flat)), degrees(Math.Atan2(forward.x, forward.z)), 0));
        }
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double z = rotation.angles.z * Math.PI / 180, x = rotation.angles.x * Math.PI / 180, y = rotation.angles.y * Math.PI / 180;
            Vector3 v = new Vector3((float)(point.x * Math.Cos(z) - point.y * Math.Sin(z)), (float)(point.x * Math.Sin(z) + point.y * Math.Cos(z)), point.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(-v.x * Math.Sin(y) + v.z * Math.Cos(y)));
        }
    }

    public static class Mathf
    {
        public static float Ceil(float f)
        {
            return (float)Math.Ceiling(f);
        }
        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }
}
