using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// A counter on screen that runs to a new number over half a second instead of jumping.
    /// </summary>
    public struct AnimatedValue
    {
        private const float Duration = 0.5f;

        private int from;

        private int to;

        private int shown;

        private float elapsed;

        private bool changed;

        /// <summary>
        /// Shows the value at once, with no run.
        /// </summary>
        public void Reset(int value)
        {
            this.from = value;
            this.to = value;
            this.shown = value;
            this.elapsed = 0f;
            this.changed = true;
        }

        /// <summary>
        /// Sets the number to run to.
        /// </summary>
        public void SetValue(int value)
        {
            this.from = this.shown;
            this.to = value;
            this.elapsed = 0f;
            this.changed = true;
        }

        public int GetValue()
        {
            return this.shown;
        }

        /// <summary>
        /// Moves the shown number on; true when it changed and must be drawn again.
        /// </summary>
        public bool Update(float deltaTime)
        {
            if (!this.changed)
            {
                return false;
            }
            this.elapsed += deltaTime;
            float t = Mathf.Clamp01(this.elapsed / Duration);
            this.shown = Mathf.RoundToInt(Mathf.Lerp(this.from, this.to, t));
            this.changed = t < 1f;
            return true;
        }
    }
}
