using System;
using System.Threading;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Promises
{
    /// <summary>
    /// A promise that calls OnTimeout once the timeout has passed without completion or
    /// cancellation; the timer is disposed as soon as the promise ends.
    /// </summary>
    public abstract class PromiseWithTimeoutBase<TResult> : Promise<TResult> where TResult : PromiseResult
    {
        private IPowerConsumingMainThreadTimer _timeoutTimer;

        protected PromiseWithTimeoutBase(IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeout,
            CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            if (IsCancelled)
            {
                return;
            }

            _timeoutTimer = timerFactory.Create(OnTimeoutTimerTick, timeout, true);
        }

        /// <summary>
        /// Must complete the promise (with a success or a failure).
        /// </summary>
        protected abstract void OnTimeout();

        /// <summary>
        /// Completes only if the promise has not ended yet, so a result that comes after the
        /// timeout, or a timeout after the result, is dropped instead of completing twice.
        /// </summary>
        protected void RaiseCompleteWithSynchronization(TResult result)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            RaiseCompleted(result);
        }

        protected override void Cleanup()
        {
            DisposeTimer();
            base.Cleanup();
        }

        private void OnTimeoutTimerTick()
        {
            DisposeTimer();
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            OnTimeout();
        }

        private void DisposeTimer()
        {
            _timeoutTimer?.Dispose();
            _timeoutTimer = null;
        }
    }
}
