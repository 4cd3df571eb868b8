// Stand-in for the Unity engine's UnityEngine assembly, written for this project: a rotation built from
// Euler angles and applied to vectors (used only by detail mesh extraction, which the server never runs).
using System;

namespace UnityEngine
{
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
        /// Rotation by euler.z degrees about Z, then euler.x about X, then euler.y about Y.
        /// </summary>
        public static Quaternion Euler(Vector3 euler)
        {
            Quaternion qx = AxisAngle(1f, 0f, 0f, euler.x);
            Quaternion qy = AxisAngle(0f, 1f, 0f, euler.y);
            Quaternion qz = AxisAngle(0f, 0f, 1f, euler.z);
            return Multiply(Multiply(qy, qx), qz);
        }

        /// <summary>
        /// Rotates the point by the rotation.
        /// </summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Quaternion p = new Quaternion(point.x, point.y, point.z, 0f);
            Quaternion conjugate = new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
            Quaternion r = Multiply(Multiply(rotation, p), conjugate);
            return new Vector3(r.x, r.y, r.z);
        }

        private static Quaternion AxisAngle(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        private static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }
}
