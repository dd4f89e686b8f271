/*
 * Creates news item view models. Each call combines the per-item event and day-description flag
 * with the services this single shared factory holds. Every view model receives the same time,
 * offset, day-description and dev-fail services. Each one gets its own cancellation token source
 * from the shared token-source factory, so disposing one item cancels only that item's time
 * update.
 */
using Common.Domain.EconomicCalendar;
using Common.Domain.Promises;
using Common.Domain.Time;
using Common.ViewModels.UserTimeOffset;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.Single, typeof(INewsInfoViewModelFactory))]
    public class NewsInfoViewModelFactory : INewsInfoViewModelFactory
    {
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly IDevFailService _devFailService;
        private readonly IDayDescriptionService _dayDescriptionService;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;

        private readonly IUserTimeService _userTimeService;

        public NewsInfoViewModelFactory(
            IUserTimeService userTimeService,
            IUserOffsetPostfixService userOffsetPostfixService,
            IDayDescriptionService dayDescriptionService,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IDevFailService devFailService)
        {
            _userTimeService = userTimeService;
            _userOffsetPostfixService = userOffsetPostfixService;
            _dayDescriptionService = dayDescriptionService;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _devFailService = devFailService;
        }

        /// <summary>
        /// Each call returns a new view model that starts its async time update immediately. The
        /// caller owns the result and must dispose it to cancel that update.
        /// </summary>
        public INewsInfoViewModel Create(IEconomicEventInfo economicEventInfo, bool showDayDescription)
        {
            return new NewsInfoViewModel(economicEventInfo, showDayDescription, _userTimeService,
                _userOffsetPostfixService, _dayDescriptionService, _cancellationTokenSourceFactory, _devFailService);
        }
    }
}
