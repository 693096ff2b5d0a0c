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
    }
}
