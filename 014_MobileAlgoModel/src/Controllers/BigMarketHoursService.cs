/*
 * Builds the trading-session data for a symbol: its trade sessions as time-span intervals, the
 * schedule time zone's base and current offsets, and the server UTC time.
 */
using System.Linq;
using Core.Container.Attributes;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Mobile.CrossDomain.Messages.ToSmallDomain.Symbol;

namespace Mobile.AlgoModel.Controllers
{
    [Export(InstanceKind.PerDependency, typeof(IBigMarketHoursService))]
    public class BigMarketHoursService : IBigMarketHoursService
    {
        private readonly IObsoleteUserTimeService _timeService;

        public BigMarketHoursService(IObsoleteUserTimeService timeService)
        {
            _timeService = timeService;
        }

        public TradingSessionData GetTradingSessions(ISymbol symbol)
        {
            var scheduleTimeZone = symbol.ScheduleTimeZone.BaseUtcOffset;

            var tradingSessions = symbol.TradeSessions.Select(s => s.ToTimeSpanInterval()).ToArray();

            var nowServerTime = _timeService.ServerUtcNow;
            // This offset is taken at the current time, so it includes any daylight-saving shift,
            // unlike the base offset above. A zone with base +02:00 in its summer period gives
            // +02:00 and +03:00.
            var scheduleTimeZoneOffset = symbol.ScheduleTimeZone.GetUtcOffset(nowServerTime);

            return new TradingSessionData(tradingSessions, scheduleTimeZone, _timeService.ServerUtcNow, scheduleTimeZoneOffset);
        }
    }
}
