/*
 * Tracks a FifteenSecondsInApp event after a login that happens while the app is in the
 * foreground. On such a login, the handler subscribes to a throttled event created with a
 * fifteen-second interval and calls RaiseIfNeeded. When Raised fires with the connection ready,
 * the handler unsubscribes and tracks the event once. Going to the background removes the
 * subscription, so a pending raise then tracks nothing until the next foreground login.
 */
using System;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Analytic.Monitors.Time
{
    [Export(InstanceKind.Single, typeof(Common.Infrastructure.Analytic.Monitors.Time.IFifteenSecondsInAppAnalyticMonitor))]
    public class MobileFifteenSecondsInAppAnalyticMonitor : Common.Infrastructure.Analytic.Monitors.Time.IFifteenSecondsInAppAnalyticMonitor
    {
        private readonly IAnalyticService _analyticService;

        private readonly ICIdMainConnectionStatusProvider _connectionStatusProvider;

        private readonly IEventWithThrottling _deferCall;

        private readonly IForegroundApplicationState _foregroundApplicationState;

        private readonly TimeSpan _fifteenSeconds = 15.Seconds();

        public MobileFifteenSecondsInAppAnalyticMonitor(IAnalyticService analyticService, ICIdMainConnectionStatusProvider connectionStatusProvider, IForegroundApplicationState foregroundApplicationState, IEventWithThrottlingFactory deferCallFactory)
        {
            _analyticService = analyticService;
            _connectionStatusProvider = connectionStatusProvider;
            _foregroundApplicationState = foregroundApplicationState;
            _deferCall = deferCallFactory.Create(_fifteenSeconds, false, TimerPriority.High);
            _connectionStatusProvider.LoggedIn += OnLoggedIn;
            _foregroundApplicationState.Deactivated += OnForegroundStateDeactivated;
        }

        private void OnForegroundStateDeactivated()
        {
            _deferCall.Raised -= OnDeferCalled;
        }

        private void OnLoggedIn(CIdLoggedInEventArgs obj)
        {
            // Logins that happen while the app is in the background schedule nothing.
            if (!_foregroundApplicationState.IsActive)
            {
                return;
            }

            _deferCall.Raised += OnDeferCalled;
            _deferCall.RaiseIfNeeded();
        }

        private void OnDeferCalled()
        {
            // While the connection is not ready, the handler stays subscribed so a later raise can
            // still track the event.
            if (_connectionStatusProvider.IsNotReady())
            {
                return;
            }

            // Unsubscribing before tracking limits the event to one track per scheduled login.
            _deferCall.Raised -= OnDeferCalled;

            _analyticService.Track(new FifteenSecondsInAppAnalyticEvent());
        }

        public void Dispose()
        {
            _connectionStatusProvider.LoggedIn -= OnLoggedIn;
            _foregroundApplicationState.Deactivated -= OnForegroundStateDeactivated;
            _deferCall.Dispose();
        }
    }
}
