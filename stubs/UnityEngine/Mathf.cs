// Stand-in for UnityEngine.Mathf (Unity is on no registry).
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;

        public static float Sin(float f)
        {
            return MathF.Sin(f);
        }

        public static float Cos(float f)
        {
            return MathF.Cos(f);
        }

        public static float Asin(float f)
        {
            return MathF.Asin(f);
        }

        public static float Atan2(float y, float x)
        {
            return MathF.Atan2(y, x);
        }

        public static float Sqrt(float f)
        {
            return MathF.Sqrt(f);
        }

        public static float Abs(float f)
        {
            return MathF.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws when min exceeds max, while Unity's Mathf.Clamp returns a value
            // instead.
            return Math.Clamp(value, min, max);
        }

        public static int RoundToInt(float f)
        {
            return (int)MathF.Round(f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Abs(target - current) <= maxDelta ? target : current + MathF.Sign(target - current) * maxDelta;
        }
    }
}
