/*
 * Internal entity contract exposing one read-only summary string.
 */
using Messaging;

namespace Platform
{
    internal interface ISummarized : IEntity
    {
        string Summary { get; }
    }
}
