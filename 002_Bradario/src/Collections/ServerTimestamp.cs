using System;

namespace Collections
{
    /// <summary>
    /// A time as the server counts it: whole seconds since 1970-01-01 UTC.
    /// </summary>
    public struct ServerTimestamp
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public readonly int Seconds;

        public ServerTimestamp(DateTime time)
        {
            this.Seconds = (int)(time.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public ServerTimestamp(int seconds)
        {
            this.Seconds = seconds;
        }

        public DateTime ToDateTime()
        {
            return Epoch.AddSeconds(this.Seconds);
        }
    }
}
