using System;

namespace Collections
{
    /// <summary>
    /// Marks a method the engine calls by name (Awake, Start, Update, OnDestroy, ...), so it is
    /// not taken for unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LifecycleAttribute : Attribute
    {
    }
}
