namespace Collections
{
    /// <summary>
    /// Curves for animations: each maps progress t from 0 to 1 onto 0 to 1.
    /// </summary>
    public static class Easing
    {
        public static float Lerp(float from, float to, float t)
        {
            return from + (to - from) * t;
        }

        public static int Lerp(int from, int to, float t)
        {
            return (int)System.Math.Round(from + (to - from) * t);
        }

        /// <summary>
        /// Starts slowly and speeds up.
        /// </summary>
        public static float EaseIn(float t)
        {
            return t * t;
        }

        /// <summary>
        /// Starts quickly and slows down.
        /// </summary>
        public static float EaseOut(float t)
        {
            return 1f - (1f - t) * (1f - t);
        }

        public static float EaseOut(float from, float to, float t)
        {
            return Lerp(from, to, EaseOut(t));
        }

        public static float In2(float t)
        {
            return t * t;
        }

        public static float Out2(float t)
        {
            return EaseOut(t);
        }

        /// <summary>
        /// Slows down with the given power: 2 is EaseOut, higher settles faster.
        /// </summary>
        public static float Out(float t, float power)
        {
            return 1f - (float)System.Math.Pow(1f - t, power);
        }

        /// <summary>
        /// Speeds up then slows down, in the fifth power.
        /// </summary>
        public static float InOut5(float t)
        {
            return t < 0.5f ? 16f * t * t * t * t * t : 1f - (float)System.Math.Pow(-2f * t + 2f, 5) / 2f;
        }

        /// <summary>
        /// A saw wave: rises from 0 to 1 and back down to 0 over each 2 units of t.
        /// </summary>
        public static float LerpSaw(float t)
        {
            float phase = t % 2f;
            return phase < 1f ? phase : 2f - phase;
        }

        /// <summary>
        /// 0 up to from, 1 from to on, and a straight line between.
        /// </summary>
        public static float Ramp(float from, float to, float t)
        {
            return t <= from ? 0f : t >= to ? 1f : (t - from) / (to - from);
        }

        /// <summary>
        /// Rises to 1 and bounces on it, as a dropped ball does.
        /// </summary>
        public static float Bounce(float t)
        {
            if (t < 1f / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2f / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }

        /// <summary>
        /// Speeds up then slows down, in the fourth power.
        /// </summary>
        public static float InOutQuart(float t)
        {
            return t < 0.5f ? 8f * t * t * t * t : 1f - (float)System.Math.Pow(-2f * t + 2f, 4) / 2f;
        }

        /// <summary>
        /// Eases in and out: t * t * (3 - 2 * t).
        /// </summary>
        public static float SmoothStep(float t)
        {
            return t * t * (3f - 2f * t);
        }

        /// <summary>
        /// A sine wave of the phase, moved onto 0 to 1.
        /// </summary>
        public static float Sin(float phase)
        {
            return ((float)System.Math.Sin(phase) + 1f) * 0.5f;
        }
    }
}
