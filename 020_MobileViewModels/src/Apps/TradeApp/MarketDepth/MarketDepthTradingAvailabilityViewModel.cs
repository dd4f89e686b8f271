/*
 * Tells the market depth view whether trading in a symbol is open and, when it is not, when the
 * next session starts and how long remains until then. Openness is checked through the clock
 * service's second passed listener and set through SetProperty, so the follow-up runs only when
 * the value actually flips. The two timing values are calculated fields. They are refreshed when
 * trading turns closed, when the session value source is invalidated or when the symbol updates.
 * The start time is converted from UTC to the user's time through the user time service.
 */
using Common.Domain;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    [Export(InstanceKind.PerDependency, typeof(IMarketDepthTradingAvailabilityViewModel))]
    public class MarketDepthTradingAvailabilityViewModel : ViewModel, IMarketDepthTradingAvailabilityViewModel, ISecondPassedEventListener
    {
        private readonly IActiveStateClockService _clockService;
        private readonly IObsoleteTradingSessionsCalculator _obsoleteTradingSessionsCalculator;
        private readonly ICalculatedField<System.DateTime> _startTimeOfNextSession;
        private readonly ISymbol _symbol;
        private readonly ICalculatedField<System.TimeSpan> _timeToNextOpenSession;
        private readonly IValueSourcePerDependency<bool> _tradingSessionValueSource;
        private bool _isTradingActive;

        public MarketDepthTradingAvailabilityViewModel(ISymbol symbol,
            IObsoleteTradingSessionsCalculator obsoleteTradingSessionsCalculator,
            IUserTimeService userTimeService,
            IActiveStateClockService clockService)
        {
            _symbol = symbol;
            _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
            _clockService = clockService;
            // The value source is kept for its Invalidated event, which refreshes both timing
            // fields, and it is disposed together with this view model.
            _tradingSessionValueSource = _obsoleteTradingSessionsCalculator.CreateValueSource(_symbol);
            _tradingSessionValueSource.Invalidated += RaiseTimersPropertyChanged;
            _symbol.Updated += RaiseTimersPropertyChanged;

            _startTimeOfNextSession = this.CreateCalculatedField(nameof(StartTimeOfNextSession), () =>
            {
                var utcStartTimeOfNextSession = _obsoleteTradingSessionsCalculator.GetUtcStartTimeOfNextSession(_symbol);
                return userTimeService.UtcToUserTime(utcStartTimeOfNextSession);
            });

            _timeToNextOpenSession = this.CreateCalculatedField(nameof(TimeToNextOpenSession),
                () => _obsoleteTradingSessionsCalculator.GetTimeToNextOpenSession(_symbol));

            // The listener is added before the first check, and UpdateIsTradingActive sets the
            // initial state immediately instead of waiting for the first tick.
            _clockService.SecondPassedEvent.AddListener(this, true);
            UpdateIsTradingActive();
        }

        public bool IsTradingActive
        {
            get => _isTradingActive;
            private set
            {
                // Acting only on a real change keeps the per second check from recalculating the
                // timers on every tick while the state stays the same.
                if (this.SetProperty(ref _isTradingActive, value))
                {
                    OnIsTradingActiveValueChanged();
                }
            }
        }

        public System.DateTime StartTimeOfNextSession => _startTimeOfNextSession.Value;
        public System.TimeSpan TimeToNextOpenSession => _timeToNextOpenSession.Value;

        public void OnSecondPassed()
        {
            UpdateIsTradingActive();
        }

        private void OnIsTradingActiveValueChanged()
        {
            // Only a flip to closed refreshes the timers here; a flip to open leaves them
            // unchanged.
            if (!IsTradingActive)
            {
                _startTimeOfNextSession.Refresh();
                _timeToNextOpenSession.Refresh();
            }
        }

        private void UpdateIsTradingActive()
        {
            IsTradingActive = _obsoleteTradingSessionsCalculator.IsMarketOpenNow(_symbol);
        }

        private void RaiseTimersPropertyChanged()
        {
            _startTimeOfNextSession.Refresh();
            _timeToNextOpenSession.Refresh();
        }

        public void Dispose()
        {
            // Removes the clock listener and both event handlers, then disposes the value source
            // that the constructor created.
            _clockService.SecondPassedEvent.RemoveListener(this);
            _tradingSessionValueSource.Invalidated -= RaiseTimersPropertyChanged;
            _symbol.Updated -= RaiseTimersPropertyChanged;

            _tradingSessionValueSource.Dispose();
        }
    }
}
