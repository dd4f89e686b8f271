/*
 * Troubleshooting provider that builds a fresh TimeInfoState on every GetState call, so each
 * report shows the clocks as they are at the moment of the request.
 */
using Common.Domain.Application;

namespace Common.Domain.Time
{
    public class TimeInfoTroubleshootingProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ILocalTimeService _localTimeService;

        private readonly IObsoleteTimeService _timeService;
        public TimeInfoTroubleshootingProvider(IObsoleteTimeService timeService, ILocalTimeService localTimeService)
        {
            _timeService = timeService;
            _localTimeService = localTimeService;
        }

        public IServiceState GetState()
        {
            // The state reads both services immediately and keeps no reference to them.
            return new TimeInfoState(_timeService, _localTimeService);
        }
    }
}
