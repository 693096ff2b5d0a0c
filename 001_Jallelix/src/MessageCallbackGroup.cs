using System;
using System.Collections.Generic;

namespace Jallelix
{
    /// <summary>
    /// Handlers a client runs for every message the server sends, each for one message type.
    /// </summary>
    public sealed class MessageCallbackGroup
    {
        private readonly List<Action<IMessage>> handlers;

        private MessageCallbackGroup(List<Action<IMessage>> handlers)
        {
            this.handlers = handlers;
        }

        /// <summary>
        /// Runs every handler whose type the message is.
        /// </summary>
        public void Handle(IMessage message)
        {
            foreach (Action<IMessage> handle in this.handlers) {
                handle(message);
            }
        }

        public sealed class Builder
        {
            private readonly List<Action<IMessage>> handlers = new List<Action<IMessage>>();

            public Builder Catch<T>(Action<T> handle)
                where T : class, IMessage
            {
                this.handlers.Add(message => {
                    T typed = message as T;

                    if (typed != null) {
                        handle(typed);
                    }
                });

                return this;
            }

            public MessageCallbackGroup Build()
            {
                return new MessageCallbackGroup(new List<Action<IMessage>>(this.handlers));
            }
        }
    }
}
