using Collections;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// An amount of coins on screen that runs to a new amount over half a second instead of
    /// jumping.
    /// </summary>
    public struct AnimatedBigValue
    {
        private const float Duration = 0.5f;

        private CoinAmount from;

        private CoinAmount to;

        private CoinAmount shown;

        private float elapsed;

        private bool changed;

        /// <summary>
        /// Shows the value at once, with no run.
        /// </summary>
        public void Reset(CoinAmount value)
        {
            this.from = value;
            this.to = value;
            this.shown = value;
            this.elapsed = 0f;
            this.changed = true;
        }

        /// <summary>
        /// Sets the amount to run to.
        /// </summary>
        public void SetValue(CoinAmount value)
        {
            this.from = this.shown;
            this.to = value;
            this.elapsed = 0f;
            this.changed = true;
        }

        public CoinAmount GetValue()
        {
            return this.shown;
        }

        /// <summary>
        /// Moves the shown amount on; true when it changed and must be drawn again.
        /// </summary>
        public bool Update(float deltaTime)
        {
            if (!this.changed)
            {
                return false;
            }
            this.elapsed += deltaTime;
            float t = Mathf.Clamp01(this.elapsed / Duration);
            this.shown = this.from + BinaryIO.Multiply(this.to - this.from, t);
            this.changed = t < 1f;
            return true;
        }
    }
}
