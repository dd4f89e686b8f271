/*
 * Completes successfully once the time service is ready. It completes right away if the service
 * already is, otherwise on the first ready-changed notification. Cleanup removes the listener.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Time;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    public class TimeServiceReadyStatusPromise : Promise<PromiseResult>
    {
        private readonly IsReadyChangedEventListener _isReadyChangedEventListener;
        private readonly ITimeService _timeService;

        [Obsolete("Use async await instead")]
        public TimeServiceReadyStatusPromise(CancellationToken cancellationToken, ITimeService timeService) : base(cancellationToken)
        {
            {
                _timeService = timeService;

                _isReadyChangedEventListener = new IsReadyChangedEventListener(OnIsReadyChanged);

                // The listener is added before IsReady is read, so a change that happens between
                // the two steps still reaches OnIsReadyChanged.
                _timeService.IsReadyChangedEvent.AddListener(_isReadyChangedEventListener, true);

                if (_timeService.IsReady)
                {
                    RaiseCompleted(PromiseResult.Success);
                }
            }
        }

        private void OnIsReadyChanged(IReadyStatusProvider readyStatusProvider)
        {
            // Guards against completing twice, for example when the constructor already completed
            // and a notification still arrives.
            if (IsCompleted)
            {
                return;
            }

            // Completes on any ready-changed notification without reading IsReady again.
            RaiseCompleted(PromiseResult.Success);
        }

        protected override void Cleanup()
        {
            // Removes the listener added in the constructor, so the time service no longer calls
            // this promise after cleanup.
            _timeService.IsReadyChangedEvent.RemoveListener(_isReadyChangedEventListener);

            base.Cleanup();
        }
    }
}
