using System;
using System.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.Loop;

namespace Mobile.CrossDomain.Wrapper
{
    /// <summary>
    /// Timer whose ticks are queued as loop messages, so TimerTick is raised on the loop and not on
    /// a thread-pool thread.
    /// </summary>
    public class SmallTimerController : dorlaTor.API.Timer, IDisposable
    {
        /// <summary>
        /// A one-millisecond-negative span is the infinite value for Timer.Change, so the timer
        /// does not fire.
        /// </summary>
        private static readonly TimeSpan _infiniteInterval = TimeSpan.FromMilliseconds(-1);
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly ISafeExecuteService _safeExecuteService;
        private readonly Timer _threadTimer;

        private bool _disableTimerChanges;
        private bool _isDisposed;

        public SmallTimerController(IMessageDispatcher messageDispatcher, ISafeExecuteService safeExecuteService)
        {
            _messageDispatcher = messageDispatcher;
            _safeExecuteService = safeExecuteService;
            // Created disabled; nothing fires until Start sets an interval.
            _threadTimer = new Timer(OnTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            _messageDispatcher.Subscribe<TimerTickLoopMessage>(OnTimerTickMessage);
        }

        public TimeSpan Interval { get; private set; }

        public event Action TimerTick;

        private void OnTimerCallback(object state)
        {
            // Runs on a thread-pool thread, so it only posts a message and does no work itself.
            _messageDispatcher.HandleMessage(new TimerTickLoopMessage());
        }

        private void OnTimerTickMessage(TimerTickLoopMessage timerTickMessage)
        {
            _safeExecuteService.Execute("OnTimer", ProcessTimerTickMessage);
        }

        private void ProcessTimerTickMessage()
        {
            // A tick already queued before Dispose is dropped here.
            if (_isDisposed)
            {
                return;
            }

            try
            {
                // While handlers run, Start or Stop only update Interval; the reschedule after the
                // tick then applies the latest value once.
                _disableTimerChanges = true;

                TimerTick.Raise();

                // The timer is one-shot, so it is re-armed only after handlers finish and ticks
                // cannot overlap.
                RescheduleTimer();
            }
            finally
            {
                _disableTimerChanges = false;
            }
        }

        public void Start(TimeSpan interval)
        {
            ChangeTimerInterval(interval);
        }

        public void Start(int intervalInSeconds)
        {
            ChangeTimerInterval(TimeSpan.FromSeconds(intervalInSeconds));
        }

        public void Stop()
        {
            ChangeTimerInterval(_infiniteInterval);
        }

        private void ChangeTimerInterval(TimeSpan newInterval)
        {
            // Zero or negative intervals stop the timer, e.g. Start(0) behaves like Stop().
            Interval = newInterval <= TimeSpan.Zero ? _infiniteInterval : newInterval;

            if (_disableTimerChanges)
            {
                return;
            }

            RescheduleTimer();
        }

        private void RescheduleTimer()
        {
            if (_isDisposed)
            {
                return;
            }

            // Period is infinite, so each arming fires a single time.
            _threadTimer.Change(Interval, _infiniteInterval);
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            _threadTimer.Dispose();
        }
        #endregion
    }
}
