using System;

namespace App.Engine.Events
{
    /// <summary>
    /// A character's count before and after a change.
    /// </summary>
    public sealed class CounterEventArgs : EventArgs
    {
        public readonly global::Errors.t Character;

        public readonly int OldValue;

        public readonly int NewValue;

        public CounterEventArgs(global::Errors.t character, int oldValue, int newValue)
        {
            this.Character = character;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
    }
}
