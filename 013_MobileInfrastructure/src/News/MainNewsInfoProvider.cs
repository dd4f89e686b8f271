/*
 * Picks the single most significant economic calendar event for a symbol's base and quote assets
 * around the current server time. It asks the repository for events from 15 minutes before to 24
 * hours after server now. From the events with the highest volatility, it returns the one nearest
 * to now, in the past or the future. It returns null when server time is unknown or no events come
 * back. It throws when the ready state inherited from ReadyStatusWrapper, built over the
 * repository and time service, is not ready.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.Repositories;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using IReadyStatusProvider = Common.Domain.Application.Ready.IReadyStatusProvider;

namespace Mobile.Infrastructure.News
{
    [Export(InstanceKind.Single, typeof(IMainNewsInfoProvider))]
    public class MainNewsInfoProvider : ReadyStatusWrapper, IMainNewsInfoProvider
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MainNewsInfoProvider");

        private readonly IEconomicCalendarRepository _economicCalendarRepository;
        private readonly ITimeService _timeService;

        public MainNewsInfoProvider(IEconomicCalendarRepository economicCalendarRepository, ITimeService timeService) : base(economicCalendarRepository, timeService)
        {
            _economicCalendarRepository = economicCalendarRepository;
            _timeService = timeService;
        }

        public async Task<IEconomicEventInfo?> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken)
        {
            if (!IsReady)
                throw new InvalidOperationException("MainNewsInfoProvider is not Ready");

            var currentServerTime = _timeService.ServerUtcNow;
            if (currentServerTime is null)
            {
                _logger.Info("ServerUtcNow in TimeService is null");
                return null;
            }

            // With server time 12:00, the window runs from 11:45 today to 12:00 tomorrow.
            var from = currentServerTime.Value.AddMinutes(-MobileEconomicCalendarConstants.IntervalInMinutesForNewsInPast);
            var to = currentServerTime.Value.AddMinutes(MobileEconomicCalendarConstants.IntervalInMinutesForNewsInFuture);
            
            var news = (await _economicCalendarRepository.GetAsync(symbolModel.BaseAsset.Name, symbolModel.QuoteAsset.Name, new DateTimeInterval(from, to), true, cancellationToken)).Events;
            if (news is null || news.Length == 0)
            {
                _logger.Info("NewsLoader returns empty news collection");
                return null;
            }

            // Max is safe here because an empty list has already returned. Among the events with
            // top volatility, the smallest absolute distance from now wins: at 12:00, an event at
            // 11:50 (10 minutes) beats one at 12:30 (30 minutes). OrderBy is stable, so for equal
            // distances the repository's order decides.
            var maxVolatility = news.Max(n => n.Volatility);
            var mainNewsFeedInfo = news.Where(n => n.Volatility == maxVolatility).OrderBy(n => Math.Abs((currentServerTime.Value - n.UtcDateTime).Ticks)).FirstOrDefault();
            
            _logger.Info($"Main news info is: {mainNewsFeedInfo?.Name}");
            
            return mainNewsFeedInfo;
        }
    }
}
