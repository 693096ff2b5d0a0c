/*
 * Internal channel holding a settable Quality state. Connecting with two Uris, refreshing and
 * subscribing each deliver their result to a ResultHandler of the matching type.
 */
using Messaging;
using System;
using Callbacks;

namespace Platform
{
    internal interface ISessionHost : IChannel
    {
        Quality ActiveState { get; set; }

        void Connect(Uri first, Uri second, ResultHandler<IConnectionInfo> handler);

        void Refresh(ResultHandler<IPlayerSummary> handler);

        void Subscribe(ResultHandler<IPlayerProfile> handler);
    }
}
