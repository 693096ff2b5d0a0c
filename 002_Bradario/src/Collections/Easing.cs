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
    }
}
