/*
 * Dispatches an IMessage by its runtime type through a chain of Case calls that ends in Default.
 * Switcher is a struct that carries the message not yet handled. The first matching handler runs
 * and then clears it, so every later Case or Default in the chain does nothing.
 */
using System;

namespace Jallelix
{
    public static class MessageSwitch
    {
        public static Switcher Switch(this IMessage message)
        {
            return new Switcher(message);
        }

        public struct Switcher
        {
            private IMessage message;

            public Switcher(IMessage message)
            {
                this.message = message;
            }

            /// <summary>
            /// The struct is returned by value, so the cleared field only takes effect when the
            /// next call is chained on the returned copy.
            /// </summary>
            public Switcher Case<T>(Action<T> handle)
                where T : class, IMessage
            {
                if (this.message != null) {
                    T message = this.message as T;

                    if (message != null) {
                        handle(message);

                        this.message = null;
                    }
                }

                return this;
            }

            public void Default(Action<IMessage> handle)
            {
                if (this.message != null) {
                    handle(this.message);

                    this.message = null;
                }
            }
        }
    }
}
