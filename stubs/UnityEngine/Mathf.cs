// Stand-in for the Unity engine's UnityEngine assembly, written for this project: the float helpers the
// terrain engine calls.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        /// <summary>
        /// Limits value to [min, max].
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }

        public static int Max(int a, int b)
        {
            return a > b ? a : b;
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        /// <summary>
        /// The largest of the values; 0 when none are given.
        /// </summary>
        public static float Max(params float[] values)
        {
            if (values.Length == 0)
                return 0f;
            float max = values[0];
            for (int i = 1; i < values.Length; i++)
                if (values[i] > max)
                    max = values[i];
            return max;
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        /// <summary>
        /// Linear interpolation from a to b, with t clamped to [0, 1].
        /// </summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0f, 1f);
        }
    }
}
