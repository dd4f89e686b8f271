/*
 * Turns a call to Schedule into one ReconnectRequested event, raised after a delay read from the
 * reconnection delay provider, using a main-thread timer created for each schedule. The timer
 * field doubles as the pending flag. It stays non-null from Schedule until the tick, a reported
 * success or disposal, and every one of those paths goes through StopTimer.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// Asks for one reconnect after the reconnection delay. At most one request is pending; a
    /// succeeded reconnect or disposal drops it.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IReconnectScheduler))]
    public class ReconnectScheduler : IReconnectScheduler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReconnectScheduler));

        private readonly IActiveStateMainThreadTimerFactory _timerFactory;
        private readonly IReconnectionDelayProvider _reconnectionDelayProvider;
        private IActiveStateMainThreadTimer _timer;

        public ReconnectScheduler(IActiveStateMainThreadTimerFactory timerFactory, IReconnectionDelayProvider reconnectionDelayProvider)
        {
            _timerFactory = timerFactory;
            _reconnectionDelayProvider = reconnectionDelayProvider;
        }

        public event Action ReconnectRequested;

        public void Schedule()
        {
            // A second Schedule while one is pending is ignored, so the first delay stands and the
            // event is raised once, not twice.
            if (_timer != null)
            {
                _logger.Info("Reconnect is already scheduled");
                return;
            }

            // The delay is read anew on each Schedule, so the provider can hand out a different
            // wait for each attempt.
            var delay = _reconnectionDelayProvider.GetDelayBetweenAttempts();
            _logger.Info($"Reconnect is scheduled in {delay.TotalMilliseconds} milliseconds");
            _timer = _timerFactory.CreateActiveStateMainThreadTimer(OnTimerTick, delay, true,
                ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
        }

        public void OnReconnectSucceeded()
        {
            StopTimer();
        }

        private void OnTimerTick()
        {
            // One tick per schedule.
            StopTimer();
            ReconnectRequested.Raise();
        }

        private void StopTimer()
        {
            if (_timer == null)
            {
                return;
            }

            _timer.Stop();
            _timer.Dispose();
            // Nulling the field makes later StopTimer calls no-ops and lets Schedule create a
            // timer again.
            _timer = null;
        }

        public void Dispose()
        {
            StopTimer();
        }
    }
}
