/*
 * Derives an active state from the foreground state, with a grace period. Entering the foreground
 * stops the timer and sets IsActive at once. Leaving the foreground starts a main-thread timer for
 * the configured background timeout. Only when that timer fires does IsActive follow the
 * foreground state. A return to the foreground within the timeout therefore never deactivates the
 * state. Dispose releases the timer and unsubscribes.
 */
using System;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using JetBrains.Annotations;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    [UsedImplicitly]
    public class DroidActiveApplicationState : ApplicationStateBase, IActiveApplicationState, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidActiveApplicationState));

        private readonly IForegroundApplicationState _foregroundApplicationState;
        
        private readonly IPowerConsumingMainThreadTimer _backgroundPeriodTimer;

        public DroidActiveApplicationState(IForegroundApplicationState foregroundApplicationState,
            IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _foregroundApplicationState = foregroundApplicationState;
            // Low-priority timer whose interval is the configured background timeout. It is
            // started only by ForegroundStateOnDeactivated.
            _backgroundPeriodTimer = timerFactory.Create(OnBackgroundPeriodTimeout,
                MobileBuildConfiguration.Instance.BackgroundActivityTimeout, false, TimerPriority.Low,
                ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);

            _foregroundApplicationState.Activated += ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated += ForegroundStateOnDeactivated;
        }

        private void OnBackgroundPeriodTimeout()
        {
            // Stopped on its first tick so the timeout acts once. For example, with a 60-second
            // timeout, leaving the foreground at t=0 and staying away gives one evaluation at
            // t=60.
            _backgroundPeriodTimer.Stop();
            // Copies the current foreground state rather than forcing false, so if the foreground
            // is active again at this moment the state stays active.
            IsActive = _foregroundApplicationState.IsActive;
            if (!IsActive)
            {
                _logger.Info($"{nameof(DroidActiveApplicationState)} Deactivated");
            }
        }

        private void ForegroundStateOnActivated()
        {
            _logger.Info($"{nameof(DroidActiveApplicationState)} Activated");

            _backgroundPeriodTimer.Stop();
            IsActive = true;
        }

        private void ForegroundStateOnDeactivated()
        {
            string message =
                $"{nameof(DroidActiveApplicationState)} " +
                "Deactivating. Starting background period timer: " +
                $"{MobileBuildConfiguration.Instance.BackgroundActivityTimeout.TotalSeconds} sec.";
            _logger.Info(message);

            _backgroundPeriodTimer.Start();
        }

        public void Dispose()
        {
            _logger.Info($"{nameof(DroidActiveApplicationState)} Disposed");

            _backgroundPeriodTimer.Dispose();
            _foregroundApplicationState.Activated -= ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated -= ForegroundStateOnDeactivated;
        }
    }
}
