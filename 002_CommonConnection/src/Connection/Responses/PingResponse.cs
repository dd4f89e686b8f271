using System;

namespace Common.Connection.Connection.Responses
{
    /// <summary>
    /// The measured round trip of a ping, published like a server response.
    /// </summary>
    public abstract class PingResponse
    {
        protected PingResponse(TimeSpan pingTime)
        {
            PingTime = pingTime;
        }

        public TimeSpan PingTime { get; }
    }
}
