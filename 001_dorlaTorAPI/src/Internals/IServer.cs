using System;

namespace dorlaTor.API.Internals
{
    public interface IServer
    {
        /// <summary>
        /// The server time in the algo's time zone.
        /// </summary>
        DateTime Time { get; }

        DateTime TimeInUtc { get; }
    }
}
