using System;
using Model;

namespace Collections
{
    /// <summary>
    /// Event data for a companion's amount added to a job.
    /// </summary>
    public sealed class p : EventArgs
    {
        public readonly Companion Unit;

        private p(Companion unit)
        {
            this.Unit = unit;
        }

        public static p A(Companion unit)
        {
            return new p(unit);
        }
    }
}
