/*
 * Entity contract exposing a single read-only string label.
 */
using Messaging;

namespace Platform
{
    public interface ILabeled : IEntity
    {
        string Label { get; }
    }
}
