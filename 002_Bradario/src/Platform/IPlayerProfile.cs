/*
 * Entity contract exposing a ProfileInfo through the read-only Info property.
 */
using Messaging;

namespace Platform
{
    public interface IPlayerProfile : IEntity
    {
        ProfileInfo Info { get; }
    }
}
