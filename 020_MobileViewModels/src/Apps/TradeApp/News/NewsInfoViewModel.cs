/*
 * View model for one economic calendar event. The actual, consensus and previous results are
 * formatted once, at construction. The event time string is filled in later by an async method.
 * That method converts the event's UTC time to user time, appends the user's offset postfix and,
 * if requested, a day description such as today or tomorrow. Each wait in it is tied to a token
 * that Dispose cancels. UserDateTimeString stays null until the method finishes, and setting it
 * raises a property change.
 */
using System;
using System.Threading;
using Common.Domain.EconomicCalendar;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Time;
using Common.ViewModels.UserTimeOffset;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    [Export(InstanceKind.PerDependency, typeof(INewsInfoViewModel))]
    public class NewsInfoViewModel : ViewModel, INewsInfoViewModel
    {
        /// <summary>
        /// Shown in place of any result that has no value.
        /// </summary>
        private const string NoValue = "-";

        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly IDayDescriptionService _dayDescriptionService;
        private readonly IDevFailService _devFailService;
        /// <summary>
        /// Set per instance by whoever calls the factory. When false, the day-description service
        /// is never awaited or used.
        /// </summary>
        private readonly bool _showDayDescription;
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IUserTimeService _userTimeService;
        private bool _disposed;
        private string _userDateTimeString;

        
        public NewsInfoViewModel(IEconomicEventInfo economicEventInfo,
            bool showDayDescription,
            IUserTimeService userTimeService,
            IUserOffsetPostfixService userOffsetPostfixService,
            IDayDescriptionService dayDescriptionService,
            ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IDevFailService devFailService)
        {
            _showDayDescription = showDayDescription;
            _userTimeService = userTimeService;
            _userOffsetPostfixService = userOffsetPostfixService;
            _dayDescriptionService = dayDescriptionService;
            _devFailService = devFailService;

            EconomicEventInfo = economicEventInfo;
            ActualResultString = ToDashOrFormattedMoney(EconomicEventInfo.ActualResult);
            ConsensusResultString = ToDashOrFormattedMoney(EconomicEventInfo.ConsensusResult);
            PreviousResultString = ToDashOrFormattedMoney(EconomicEventInfo.PreviousResult);
            HtmlDescription = GetHtmlDescription();

            // The token source must exist before the async call below, because that method
            // captures its token.
            _cancellationTokenSource = cancellationTokenSourceFactory.Create();
            _cancellationToken = _cancellationTokenSource.Token;
            // Starts the update without awaiting it, so the constructor returns while
            // UserDateTimeString is still null.
            GetUserDateTimeString();
        }

        
        public IEconomicEventInfo EconomicEventInfo { get; }

        public string UserDateTimeString
        {
            get => _userDateTimeString;
            private set
            {
                // Skipping equal values avoids raising a change notification for a set that
                // changes nothing.
                if (_userDateTimeString == value)
                {
                    return;
                }

                _userDateTimeString = value;
                RaisePropertyChanged(nameof(UserDateTimeString));
            }
        }

        public string Currency => EconomicEventInfo.Currency;
        public string CountryCode => EconomicEventInfo.CountryCode;
        public string Name => EconomicEventInfo.Name;

        public int Volatility => EconomicEventInfo.Volatility;

        public string HtmlDescription { get; }

        public string ActualResultString { get; }
        public string ConsensusResultString { get; }
        public string PreviousResultString { get; }


        /// <summary>
        /// Nothing awaits this method, so its only output is the UserDateTimeString setter.
        /// </summary>
        private async void GetUserDateTimeString()
        {
            // The explicit token check after each await is what stops the work once Dispose has
            // cancelled the token.
            await _userTimeService.ReadyAsync(_cancellationToken).HandleCancellation();
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            var userDateTime = _userTimeService.UtcToUserTime(EconomicEventInfo.UtcDateTime);
            // The escaped colon is a literal, not the culture's time separator, so this gives
            // 24-hour text such as "09:05".
            var timeString = userDateTime.ToString("HH\\:mm");
            var userTimeStringWithOffset = _userOffsetPostfixService.AddOffsetPostfix(timeString);

            if (!_showDayDescription)
            {
                UserDateTimeString = userTimeStringWithOffset;
                return;
            }

            // AddDayDescription throws when the service is not ready, so readiness is awaited
            // before calling it.
            await _dayDescriptionService.ReadyAsync(_cancellationToken).HandleCancellation();
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            UserDateTimeString = _dayDescriptionService.AddDayDescription(userDateTime, userTimeStringWithOffset);
        }

        private string GetHtmlDescription()
        {
            // Uses the HTML text when it is present and falls back to the plain description when
            // it is null.
            return EconomicEventInfo.HtmlDescription ?? EconomicEventInfo.Description;
        }

        /// <summary>
        /// Formats with at most two decimals, drops trailing zeros, and appends the event unit. For
        /// example, 1.50 with unit "%" gives "1.5%", and 3 gives "3%".
        /// </summary>
        private string ToDashOrFormattedMoney(decimal? value)
        {
            if (value == null)
            {
                return NoValue;
            }

            return string.Format("{0:0.##}", value.Value) + EconomicEventInfo.Unit;
        }


        public void Dispose()
        {
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            _disposed = true;
            // Cancelling here stops a pending time update before it can write UserDateTimeString.
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
