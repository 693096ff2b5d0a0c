/*
 * Event data holding one character together with the count it had before a change and the count
 * after.
 */
using System;

namespace App.Engine.Events
{
    /// <summary>
    /// A character's count before and after a change.
    /// </summary>
    public sealed class CounterEventArgs : EventArgs
    {
        public readonly global::Errors.Character Character;

        public readonly int OldValue;

        public readonly int NewValue;

        public CounterEventArgs(global::Errors.Character character, int oldValue, int newValue)
        {
            // Both counts are stored as given, and nothing checks their order.
            this.Character = character;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
    }
}
