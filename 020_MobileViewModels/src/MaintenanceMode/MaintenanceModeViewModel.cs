/*
 * Shows a countdown to the end of maintenance and a message giving the end time. When a
 * maintenance notice arrives, the end time is stored, the hour, minute and second values and the
 * message are filled in, and a one-second timer is started that recomputes the countdown. The
 * timer is dropped when maintenance is off or the end time has passed. The current time is server
 * UTC when it is known, with local UTC as the fallback. A change to the user's time offset
 * rebuilds only the message.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Inf = Common.Domain;

namespace Mobile.ViewModels.MaintenanceMode
{
    [Export(InstanceKind.PerDependency, typeof(IMaintenanceModeViewModel), typeof(MaintenanceModeViewModel))]
    public class MaintenanceModeViewModel : TabOrScreenViewModel, IMaintenanceModeViewModel, IDisposable
    {
        private readonly Inf.Timers.IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;
        private readonly Inf.Time.ILocalTimeService _localTimeService;
        private readonly Inf.MaintenanceMode.IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly Inf.User.IUserTimeOffsetService _userTimeOffsetService;
        private readonly Inf.Time.IUserTimeService _userTimeService;
        private int _hour;
        /// <summary>
        /// Null until a maintenance notice with an end time has been handled. Both the countdown
        /// and the message do nothing while it is null.
        /// </summary>
        private DateTime? _maintenanceEndDateTime;
        private string _maintenanceMessage;
        private int _minute;
        private int _second;
        private Inf.Timers.IActiveStateMainThreadTimer _timer;

        public MaintenanceModeViewModel(
            Inf.MaintenanceMode.IMaintenanceModeInfoService maintenanceModeInfoService,
            Inf.Timers.IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            Inf.Time.IUserTimeService userTimeService,
            Inf.User.IUserTimeOffsetService userTimeOffsetService,
            Inf.Time.ILocalTimeService localTimeService)
        {
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
            _userTimeService = userTimeService;
            _userTimeOffsetService = userTimeOffsetService;
            _localTimeService = localTimeService;
            _maintenanceModeInfoService.MaintenanceModeChanged += HandleMaintenanceMode;
            _userTimeOffsetService.TimeOffsetChanged += OnTimeOffsetChanged;
            // Applies the state that is current at construction, since the change event reports
            // only later transitions.
            HandleMaintenanceMode(_maintenanceModeInfoService.MaintenanceMode);
        }

        public string AnalyticScreenId { get; } = nameof(MaintenanceMode);

        public string Title { get; } = "MaintenanceModeViewModel";

        public void Dispose()
        {
            TryDropTimer();
            _userTimeOffsetService.TimeOffsetChanged -= OnTimeOffsetChanged;
            _maintenanceModeInfoService.MaintenanceModeChanged -= HandleMaintenanceMode;
        }

        /// <summary>
        /// Back presses are ignored on this screen.
        /// </summary>
        public void HandleBackPressed()
        {
        }

        public int Hour
        {
            get => _hour;
            private set
            {
                if (_hour == value)
                {
                    return;
                }

                _hour = value;

                RaisePropertyChanged(nameof(Hour));
            }
        }

        public int Minute
        {
            get => _minute;
            private set
            {
                if (_minute == value)
                {
                    return;
                }

                _minute = value;

                RaisePropertyChanged(nameof(Minute));
            }
        }

        public int Second
        {
            get => _second;
            private set
            {
                if (_second == value)
                {
                    return;
                }

                _second = value;

                RaisePropertyChanged(nameof(Second));
            }
        }

        public string MaintenanceMessage
        {
            get => _maintenanceMessage;
            private set
            {
                if (_maintenanceMessage == value)
                {
                    return;
                }

                _maintenanceMessage = value;

                RaisePropertyChanged(nameof(MaintenanceMessage));
            }
        }

        private void OnTimeOffsetChanged()
        {
            SetMaintenanceMessageIfPossible();
        }

        private void TryUpdateTimeRelatedProperties()
        {
            if (!_maintenanceEndDateTime.HasValue)
            {
                return;
            }

            var expiration = GetExpirationTimespan();

            // At or past the end, the timer stops and the countdown properties keep their last
            // values.
            if (IsExpired(expiration))
            {
                TryDropTimer();

                return;
            }

            // Days are folded into the hour count. Example: 1 day 2 h 3 min 4 s remaining gives
            // Hour 26, Minute 3, Second 4.
            Hour = expiration.Days * 24 + expiration.Hours;
            Minute = expiration.Minutes;
            Second = expiration.Seconds;
        }

        private static bool IsExpired(TimeSpan expiration)
        {
            // Zero counts as expired, so the countdown stops when it reaches the end exactly.
            return expiration <= TimeSpan.Zero;
        }

        private void HandleMaintenanceMode(Inf.MaintenanceMode.MaintenanceMode maintenanceMode)
        {
            if (!maintenanceMode.IsMaintenanceMode)
            {
                TryDropTimer();

                return;
            }

            // The end time is stored before the expiry check, because GetExpirationTimespan reads
            // this field.
            _maintenanceEndDateTime = maintenanceMode.MaintenanceDateEnd;

            // An end time that has already passed starts no timer and leaves the displayed values
            // unchanged.
            if (IsExpired(GetExpirationTimespan()))
            {
                TryDropTimer();

                return;
            }

            TryUpdateTimeRelatedProperties();
            SetMaintenanceMessageIfPossible();
            // The restart drops any earlier timer, so repeated notices never leave two timers
            // ticking.
            RestartTimer();
        }

        private void RestartTimer()
        {
            TryDropTimer();
            StartTimer();
        }

        private void StartTimer()
        {
            _timer = _activeStateMainThreadTimerFactory.Create(ScheduleMode.DoNotWaitForHandlerCompletion);
            _timer.Interval = TimeSpan.FromSeconds(1);
            // Each tick recomputes the countdown from the clock rather than subtracting a second,
            // so a late tick still shows the correct remainder.
            _timer.Tick += TryUpdateTimeRelatedProperties;
            _timer.Start();
        }

        private TimeSpan GetExpirationTimespan()
        {
            if (!_maintenanceEndDateTime.HasValue)
            {
                // With no end time the result is zero, which IsExpired treats as expired.
                return TimeSpan.Zero;
            }

            // Server time is preferred. Local UTC is used only when ServerUtcNow is null.
            return _maintenanceEndDateTime.Value - (_userTimeService.ServerUtcNow ??
                                                    _localTimeService.LocalUtcNow);
        }

        private void SetMaintenanceMessageIfPossible()
        {
            if (!_maintenanceEndDateTime.HasValue)
            {
                return;
            }

            var userEndTime = _userTimeService.UtcToUserTime(_maintenanceEndDateTime.Value);
            // The format gives the abbreviated month, day and 12-hour time with an AM/PM
            // designator, using the current culture's names.
            var formattedUserEnd = userEndTime.ToString("MMM dd hh:mm tt");
            var utcOffsetName = _userTimeOffsetService.UserTimeOffset.GetShortOffsetName();
            // The localized lead text, a line break, the user-local end time and the short offset
            // name in parentheses are joined into one message.
            MaintenanceMessage = MobileStrings.MaintenanceModeView_WeWillBackUpAndRunningAgainAround + "\n" +
                                 formattedUserEnd + " (" + utcOffsetName + ").";
        }

        private void TryDropTimer()
        {
            if (_timer != null)
            {
                // The handler is removed and the timer disposed, then the field is cleared, so
                // further calls do nothing and the method can be called repeatedly.
                _timer.Tick -= TryUpdateTimeRelatedProperties;
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
