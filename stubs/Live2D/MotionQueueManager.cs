// Stand-in for the Live2D motion queue: it keeps the motion that plays and when it started, so a
// motion finishes after its time; it moves no parameters.
using UnityEngine;

namespace live2d
{
    public sealed class MotionQueueManager
    {
        private Live2DMotion motion;
        private float startedAt;

        /// <summary>Stand-in only: the motion playing now, or null.</summary>
        public Live2DMotion Current
        {
            get { return this.isFinished() ? null : this.motion; }
        }

        public int startMotion(Live2DMotion motion, bool autoDelete)
        {
            this.motion = motion;
            this.startedAt = Time.time;
            return 0;
        }

        public void stopAllMotions()
        {
            this.motion = null;
        }

        public bool isFinished()
        {
            return this.motion == null || Time.time - this.startedAt >= Live2DMotion.Duration;
        }

        public bool updateParam(ALive2DModel model)
        {
            return false;
        }
    }
}
