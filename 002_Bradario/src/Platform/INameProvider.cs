/*
 * Entity contract exposing a read-only display name string.
 */
using Messaging;

namespace Platform
{
    public interface INameProvider : IEntity
    {
        string DisplayName { get; }
    }
}
