/*
 * Entity contract exposing a string id and an enumerable sequence of tags.
 */
using Messaging;
using System.Collections.Generic;

namespace Platform
{
    public interface ITaggedItem : IEntity
    {
        string Id { get; }

        IEnumerable<string> Tags { get; }
    }
}
