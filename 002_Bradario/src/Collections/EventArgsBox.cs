using System;

namespace Collections
{
    /// <summary>
    /// Event data carrying a value before and after a change.
    /// </summary>
    public sealed class EventArgsBox<T> : EventArgs
    {
        public readonly T OldValue;

        public readonly T NewValue;

        public EventArgsBox(T oldValue, T newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
    }
}
