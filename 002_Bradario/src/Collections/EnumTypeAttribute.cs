using System;

namespace Collections
{
    /// <summary>
    /// Marks an enum whose values travel in messages, so its members are not taken for unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public sealed class EnumTypeAttribute : Attribute
    {
    }
}
