/*
 * Entity contract with read-only title, subtitle and description strings plus a string-keyed
 * dictionary of object metadata.
 */
using Messaging;
using System.Collections.Generic;

namespace Platform
{
    public interface IPlayerSummary : IEntity
    {
        string Title { get; }

        string Subtitle { get; }

        string Description { get; }

        IDictionary<string, object> Metadata { get; }
    }
}
