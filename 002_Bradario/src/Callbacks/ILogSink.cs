/*
 * Internal contract adding channel connect and subscribe, plus error and flag logging, to
 * IChannelOperations.
 */
using Messaging;
using Platform;
using Native;

namespace Callbacks
{
    internal interface ILogSink : IChannelOperations
    {
        void Connect(string channel);
        void Subscribe(string channel);
        void LogError(string message);
        void LogFlag(bool flag);
    }
}
