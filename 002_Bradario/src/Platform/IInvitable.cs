/*
 * Extends channel operations with accept, reject and invite calls, each taking a string id.
 */
using Messaging;

namespace Platform
{
    internal interface IInvitable : IChannelOperations
    {
        void Accept(string id);

        void Reject2(string id);

        void Invite(string id);
    }
}
