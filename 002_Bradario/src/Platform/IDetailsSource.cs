/*
 * Entity contract exposing profile details as a read-only ProfileInfo.
 */
using Messaging;

namespace Platform
{
    public interface IDetailsSource : IEntity
    {
        ProfileInfo Details { get; }
    }
}
