/*
 * Presents one trading interval of a symbol as weekday and time bounds plus live status. The
 * sessions calculator converts the interval's start and end seconds to DateTimes. Calculated
 * fields expose the bounds, a closes-in or opens-in countdown, an open-now indicator and a bold
 * marker. Clock ticks refresh only the status fields, while a time offset change recomputes the
 * bounds and then refreshes everything. Dispose detaches both event handlers.
 */
namespace Common.ViewModels.SymbolInfo
{
    using System;
    using Common.Domain;
    using Common.Domain.Symbols;
    using Common.Domain.Time;
    using Common.Domain.User;
    using Common.ViewModels.NotifyPropertyChanged;
    using Common.ViewModels.Threading;
    using Core.Container.Attributes;
    using Mobile.LocalizedStrings;

    /// <summary>
    /// Exported per dependency, so each interval gets its own instance with its own event
    /// subscriptions.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolTradingIntervalViewModel))]
    public class SymbolTradingIntervalViewModel : NotificationObject, ISymbolTradingIntervalViewModel
    {
        private readonly ICalculatedField<DayOfWeek> _dayOfWeekFrom;
        private readonly ICalculatedField<DayOfWeek> _dayOfWeekTo;
        private readonly IObsoleteUserTimeService _userTimeService;
        private readonly IActiveStateClockService _activeStateClockService;
        private readonly ISymbol _symbol;
        private readonly ICalculatedField<TimeSpan> _timeSpanFrom;
        private readonly ICalculatedField<TimeSpan> _timeSpanTo;
        private readonly ISymbolTradingInterval _tradingInterval;
        private readonly IObsoleteTradingSessionsCalculator _obsoleteTradingSessionsCalculator;
        private DateTime _tradingTimeFrom;
        private DateTime _tradingTimeTo;
        private readonly ICalculatedField<bool> _isIndicatedInterval;
        private readonly ICalculatedField<bool> _isBoldFontInterval;
        private readonly ICalculatedField<string> _comment;

        public SymbolTradingIntervalViewModel(ISymbol symbol, ISymbolTradingInterval tradingInterval, IObsoleteTradingSessionsCalculator obsoleteTradingSessionsCalculator, IObsoleteUserTimeService userTimeService, IActiveStateClockService activeStateClockService)
        {
            _symbol = symbol;
            _tradingInterval = tradingInterval;
            _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
            _userTimeService = userTimeService;
            _activeStateClockService = activeStateClockService;
            // Runs before the calculated fields are created, so their getters read computed bounds
            // rather than default DateTime values.
            UpdateTradingTime();

            _dayOfWeekFrom = CalculatedFields.CreateCalculatedField(this, nameof(DayOfWeekFrom), () => _tradingTimeFrom.DayOfWeek);
            _timeSpanFrom = CalculatedFields.CreateCalculatedField(this, nameof(TimeSpanFrom), () => _tradingTimeFrom.TimeOfDay);
            _dayOfWeekTo = CalculatedFields.CreateCalculatedField(this, nameof(DayOfWeekTo), () => _tradingTimeTo.DayOfWeek);
            _timeSpanTo = CalculatedFields.CreateCalculatedField(this, nameof(TimeSpanTo), () => _tradingTimeTo.TimeOfDay);
            // Comment, indicator and bold are computed by calculator calls at read time, not from
            // the stored bounds.
            _comment = CalculatedFields.CreateCalculatedField(this, nameof(Comment), GetSymbolComment);
            _isIndicatedInterval = CalculatedFields.CreateCalculatedField(this, nameof(IsIndicatedInterval), GetIsCurrentSymbol);
            _isBoldFontInterval = CalculatedFields.CreateCalculatedField(this, nameof(IsBoldFontInterval), GetIsBoldInterval);

            // Every clock second refreshes the countdown comment, the open indicator and the bold
            // marker; the session bounds change only when the time offset changes.
            _activeStateClockService.SecondPassed += RaiseTimeChanged;
            _userTimeService.TimeOffsetChanged += RaiseTimeOffsetChanged;
        }

        public DayOfWeek DayOfWeekFrom => _dayOfWeekFrom.Value;
        public TimeSpan TimeSpanFrom => _timeSpanFrom.Value;
        public DayOfWeek DayOfWeekTo => _dayOfWeekTo.Value;
        public TimeSpan TimeSpanTo => _timeSpanTo.Value;
        public string Comment => _comment.Value;
        public bool IsIndicatedInterval => _isIndicatedInterval.Value;
        public bool IsBoldFontInterval => _isBoldFontInterval.Value;

        private void UpdateTradingIntervals()
        {
            UpdateTradingTime();

            // The four bound fields are refreshed only after UpdateTradingTime has stored the new
            // DateTimes they read.
            _dayOfWeekFrom.Refresh();
            _timeSpanFrom.Refresh();
            _dayOfWeekTo.Refresh();
            _timeSpanTo.Refresh();
        }

        private void UpdateTradingTime()
        {
            _tradingTimeFrom = _obsoleteTradingSessionsCalculator.ConvertSecondsToTimeOfDay(_symbol, _tradingInterval.StartSecond);
            _tradingTimeTo = _obsoleteTradingSessionsCalculator.ConvertSecondsToTimeOfDay(_symbol, _tradingInterval.EndSecond);
        }

        private bool GetIsBoldInterval()
        {
            // && binds tighter than ||. The interval is bold when it is open now, or when it is
            // the next session and no session is open. With the market open in another interval,
            // the next session is not bold.
            return _obsoleteTradingSessionsCalculator.IsMarketOpenNow(_symbol, _tradingInterval) || _obsoleteTradingSessionsCalculator.IsNextOpenSession(_symbol, _tradingInterval) && (_obsoleteTradingSessionsCalculator.IsMarketOpenNow(_symbol) == false);
        }

        private void RaiseTimeOffsetChanged()
        {
            // An offset change affects both the shown bounds and the status, so both groups of
            // fields are refreshed.
            UpdateTradingIntervals();
            RaiseTimeChanged();
        }

        private void RaiseTimeChanged()
        {
            _isIndicatedInterval.Refresh();
            _comment.Refresh();
            _isBoldFontInterval.Refresh();
        }

        private string GetSymbolComment()
        {
            if (_obsoleteTradingSessionsCalculator.IsMarketOpenNow(_symbol, _tradingInterval))
            {
                // The open case counts down to the close of the current session through
                // GetTimeToCloseCurrentSession, which takes only the symbol.
                return string.Format(MobileStrings.MarketHours_ClosesIn_0, FormatTimespan(_obsoleteTradingSessionsCalculator.GetTimeToCloseCurrentSession(_symbol)));
            }

            if (_obsoleteTradingSessionsCalculator.IsNextOpenSession(_symbol, _tradingInterval))
            {
                return string.Format(MobileStrings.MarketHours_OpensIn_0, FormatTimespan(_obsoleteTradingSessionsCalculator.GetTimeToNextOpenSession(_symbol, _tradingInterval)));
            }

            // Any other interval gets a null comment.
            return null;
        }

        private static string FormatTimespan(TimeSpan timespan)
        {
            // TimeSpan.Days is the whole-day component. 2 h 5 min 9 s gives 02:05:09, while 1 day
            // 3 h 7 min 30 s gives 1, the localized Days word and 03:07, dropping the seconds.
            if (timespan.Days == 0)
            {
                return timespan.ToString(@"hh\:mm\:ss");
            }
            
            return $"{timespan.Days} {MobileStrings.Days} {timespan.ToString(@"hh\:mm")}";
        }

        private bool GetIsCurrentSymbol()
        {
            // This is the same test as the first half of the bold rule, so an open interval is
            // both indicated and bold.
            return _obsoleteTradingSessionsCalculator.IsMarketOpenNow(_symbol, _tradingInterval);
        }

        public void Dispose()
        {
            // Without these removals, the clock service keeps this instance referenced and
            // refreshing every second.
            _activeStateClockService.SecondPassed -= RaiseTimeChanged;
            _userTimeService.TimeOffsetChanged -= RaiseTimeOffsetChanged;
        }
    }
}
