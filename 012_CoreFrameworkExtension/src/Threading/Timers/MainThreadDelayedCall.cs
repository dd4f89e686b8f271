using System;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Threading.Timers
{
    /// <summary>
    /// A main-thread timer that stops itself on its first tick, so the action runs once per Start.
    /// </summary>
    public class MainThreadDelayedCall : IMainThreadDelayedCall
    {
        private readonly Action _action;
        private readonly IPowerConsumingMainThreadTimer _timer;

        public MainThreadDelayedCall(IPowerConsumingMainThreadTimerFactory timerFactory, Action action, TimeSpan delayInterval)
        {
            _action = action;
            _timer = timerFactory.Create(OnTick, delayInterval);
        }

        public bool IsPending => _timer.IsStarted;

        public void Start()
        {
            // Stop first so a pending call counts its delay from now.
            _timer.Stop();
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _timer.Dispose();
        }

        private void OnTick()
        {
            _timer.Stop();
            _action();
        }
    }
}
