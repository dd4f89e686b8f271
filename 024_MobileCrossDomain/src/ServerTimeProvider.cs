using System;
using Core.Framework.Extension.Time.Ticks;

namespace Mobile.CrossDomain
{
    /// <summary>
    /// Server time in UTC, kept by adding the milliseconds elapsed since the last known server time.
    /// </summary>
    public class ServerTimeProvider : IServerTimeProvider
    {
        private readonly ILongTickProvider _tickProvider;
        private DateTime _lastServerTime;
        private long _lastServerTimeTicks;

        public ServerTimeProvider(ILongTickProvider tickProvider)
        {
            _tickProvider = tickProvider;
            _lastServerTimeTicks = _tickProvider.MillisecondsCount;
        }

        public DateTime Time => _lastServerTime.AddMilliseconds(_tickProvider.MillisecondsCount - _lastServerTimeTicks);

        public void UpdateTime(DateTime startServerDateTime)
        {
            _lastServerTime = startServerDateTime;
            _lastServerTimeTicks = _tickProvider.MillisecondsCount;
        }
    }
}
