using UnityEngine;

namespace Collections
{
    /// <summary>
    /// Measures one run of an animation against the game clock: running until its duration has
    /// passed, with progress from 0 to 1.
    /// </summary>
    public sealed class Timer
    {
        private readonly float duration;

        private readonly float startedAt;

        public Timer(float duration)
        {
            this.duration = duration;
            this.startedAt = Time.time;
        }

        public bool IsRunning()
        {
            return Time.time - this.startedAt < this.duration;
        }

        /// <summary>
        /// The share of the duration passed, from 0 to 1; 1 for a duration of 0.
        /// </summary>
        public float GetProgress()
        {
            return this.duration > 0f ? Mathf.Clamp01((Time.time - this.startedAt) / this.duration) : 1f;
        }
    }
}
