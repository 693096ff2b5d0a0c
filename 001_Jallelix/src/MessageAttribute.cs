using System;

namespace Jallelix
{
    /// <summary>
    /// Gives a message type the id that goes on the wire ahead of its body.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class MessageAttribute : Attribute
    {
        public readonly ushort Id;

        public MessageAttribute(ushort id)
        {
            this.Id = id;
        }
    }
}
