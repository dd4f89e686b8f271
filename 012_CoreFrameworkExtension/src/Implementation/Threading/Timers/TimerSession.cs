using System;
using System.Threading;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    /// <summary>
    /// Carries ticks from any thread to the dispatcher's thread. Disposing cancels the ticks
    /// still queued in the dispatcher, and no Tick is raised after that.
    /// </summary>
    public class TimerSession : ITimerSession
    {
        private readonly IThreadDispatcher _threadDispatcher;
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private readonly CancellationToken _cancellationToken;

        public TimerSession(IThreadDispatcher threadDispatcher)
        {
            _threadDispatcher = threadDispatcher;
            _cancellationToken = _cancellationTokenSource.Token;
        }

        public event Action Tick;

        public void RaiseTickPostponed(TimerPriority priority)
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _threadDispatcher.ExecuteAsync(RaiseTick, priority.ToDispatcherPriority(), _cancellationToken);
        }

        public void Dispose()
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            Tick = null;
        }

        private void RaiseTick()
        {
            // The dispatcher checks the token only before it starts the action.
            if (_cancellationToken.IsCancellationRequested)
            {
                return;
            }

            Tick?.Invoke();
        }
    }
}
