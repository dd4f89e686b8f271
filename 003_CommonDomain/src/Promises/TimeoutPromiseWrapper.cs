/*
 * Races a wrapped promise against a timer: whichever finishes first completes this promise, and
 * the IsCompleted checks drop the later one. The timer starts in the constructor, so the interval
 * counts from construction, and Cleanup disposes it.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Promises
{
    /// <summary>
    /// Passes the original result on, or completes with the timeout result when the original has
    /// not completed within the interval. Cancelled when the original is cancelled.
    /// </summary>
    public class TimeoutPromiseWrapper<T> : Promise<T> where T : PromiseResult
    {
        private readonly IPowerConsumingMainThreadTimer _timer;
        private readonly Func<T> _timeoutResultFactory;

        /// <summary>
        /// Creates the cancellation source here and hands it to the private constructor, which
        /// needs the token for the base call and the source itself to link the original's Cancelled
        /// event.
        /// </summary>
        public TimeoutPromiseWrapper(IPromise<T> originalPromise, IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval,
            Func<T> timeoutResultFactory)
            : this(originalPromise, timerFactory, timeoutInterval, timeoutResultFactory, new CancellationTokenSource())
        {
        }

        private TimeoutPromiseWrapper(IPromise<T> originalPromise, IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval,
            Func<T> timeoutResultFactory, CancellationTokenSource cancellationTokenSource)
            : base(cancellationTokenSource.Token)
        {
            _timeoutResultFactory = timeoutResultFactory;
            _timer = timerFactory.Create(OnTimeout, timeoutInterval, started: true);
            originalPromise.Cancelled += cancellationTokenSource.Cancel;
            originalPromise.OnCompleted(result =>
            {
                if (!IsCompleted)
                {
                    RaiseCompleted(result);
                }
            });
        }

        private void OnTimeout()
        {
            if (!IsCompleted)
            {
                // The factory is called only when the timer wins, so no timeout result is built on
                // a normal completion.
                RaiseCompleted(_timeoutResultFactory());
            }
        }

        protected override void Cleanup()
        {
            _timer?.Dispose();
            base.Cleanup();
        }
    }
}
