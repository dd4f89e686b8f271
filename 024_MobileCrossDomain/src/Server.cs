using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain
{
    /// <summary>
    /// The trade server as an algo sees it: its current time, in UTC and in the algo's time zone.
    /// </summary>
    public class Server : IServer
    {
        private readonly IServerTimeProvider _serverTimeProvider;
        private readonly ISmallAlgoTimeService _timeService;

        public Server(IServerTimeProvider serverTimeProvider, ISafeExecuteService safeExecuteService, ISmallAlgoTimeService timeService)
        {
            _serverTimeProvider = serverTimeProvider;
            _timeService = timeService;
        }

        public DateTime TimeInUtc => _serverTimeProvider.Time;

        public DateTime Time => _timeService.UtcToAlgoTime(TimeInUtc);
    }
}
