using System;
using System.Threading;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// A system timer counts the interval on a pool thread; each tick is handed to a timer session
    /// that raises Tick through the dispatcher, on the dispatcher's thread. Every Start opens a new
    /// session and Stop disposes it, so a tick already queued when the timer stops is dropped.
    /// With WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks the next interval is counted
    /// only after the Tick handlers return; with DoNotWaitForHandlerCompletion the system timer
    /// runs periodically whatever the handlers do.
    /// </summary>
    public class DispatcherTimer : IDispatcherTimer
    {
        private readonly object _syncObject = new object();
        private readonly IThreadDispatcher _threadDispatcher;
        private readonly ITimerSessionFactory _timerSessionFactory;
        private readonly ISystemTimer _systemTimer;
        private ITimerSession _session;
        private TimeSpan _interval;
        private bool _isInTick;

        public DispatcherTimer(
            IThreadDispatcher threadDispatcher,
            ITimerSessionFactory timerSessionFactory,
            ISystemTimersFactory systemTimersFactory,
            ScheduleMode scheduleMode)
        {
            _threadDispatcher = threadDispatcher;
            _timerSessionFactory = timerSessionFactory;
            ScheduleMode = scheduleMode;
            _systemTimer = systemTimersFactory.Create(OnSystemTimerTick, Timeout.Infinite, Timeout.Infinite);
        }

        public TimerPriority Priority { get; set; }

        /// <summary>
        /// Setting it while started counts the new interval from now, except inside a Tick handler
        /// in the waiting mode, where the new interval is counted when the handler returns.
        /// </summary>
        public TimeSpan Interval
        {
            get { return _interval; }
            set
            {
                lock (_syncObject)
                {
                    _interval = value;

                    if (IsStarted && !(_isInTick && ScheduleMode == ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks))
                    {
                        Schedule();
                    }
                }
            }
        }

        public bool IsStarted { get; private set; }

        public bool IsDisposed { get; private set; }

        public ScheduleMode ScheduleMode { get; set; }

        public event Action Tick;

        public event Action<DispatcherTimer> Disposed;

        public void Start()
        {
            lock (_syncObject)
            {
                if (IsDisposed)
                {
                    throw new ObjectDisposedException(nameof(DispatcherTimer));
                }

                if (IsStarted)
                {
                    return;
                }

                _session = _timerSessionFactory.Create(_threadDispatcher);
                _session.Tick += OnSessionTick;
                IsStarted = true;
                Schedule();
            }
        }

        public void Stop()
        {
            ITimerSession session;

            lock (_syncObject)
            {
                if (!IsStarted)
                {
                    return;
                }

                IsStarted = false;
                session = _session;
                _session = null;
                _systemTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            session.Tick -= OnSessionTick;
            session.Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            Stop();

            lock (_syncObject)
            {
                IsDisposed = true;
                _systemTimer.Dispose();
            }

            Disposed?.Invoke(this);
            Tick = null;
            Disposed = null;
        }

        private void Schedule()
        {
            var period = ScheduleMode == ScheduleMode.DoNotWaitForHandlerCompletion ? _interval : Timeout.InfiniteTimeSpan;
            _systemTimer.Change(_interval, period);
        }

        /// <summary>
        /// Runs on a pool thread.
        /// </summary>
        private void OnSystemTimerTick()
        {
            ITimerSession session;
            TimerPriority priority;

            lock (_syncObject)
            {
                session = _session;
                priority = Priority;
            }

            session?.RaiseTickPostponed(priority);
        }

        /// <summary>
        /// Runs on the dispatcher's thread.
        /// </summary>
        private void OnSessionTick()
        {
            ITimerSession session;

            lock (_syncObject)
            {
                if (!IsStarted)
                {
                    return;
                }

                session = _session;
                _isInTick = true;
            }

            try
            {
                Tick?.Invoke();
            }
            finally
            {
                lock (_syncObject)
                {
                    _isInTick = false;

                    // A handler that stopped, or stopped and restarted, the timer has already
                    // settled its schedule.
                    if (IsStarted && _session == session
                        && ScheduleMode == ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
                    {
                        Schedule();
                    }
                }
            }
        }
    }
}
