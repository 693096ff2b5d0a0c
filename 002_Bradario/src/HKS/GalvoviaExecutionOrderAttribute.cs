using System;

namespace HKS
{
    /// <summary>
    /// Marks a method the engine calls by name, so it is not taken for unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class GalvoviaExecutionOrderAttribute : Attribute
    {
    }
}
