using System;
using Model;

namespace Collections
{
    /// <summary>
    /// Event data for a companion's amount added to a job.
    /// </summary>
    public sealed class ContributedEventArgs : EventArgs
    {
        public readonly Companion Unit;

        private ContributedEventArgs(Companion unit)
        {
            this.Unit = unit;
        }

        public static ContributedEventArgs Create(Companion unit)
        {
            return new ContributedEventArgs(unit);
        }
    }
}
