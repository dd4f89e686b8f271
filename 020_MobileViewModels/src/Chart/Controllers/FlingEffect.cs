/*
 * Carries fling start and finish notifications for a chart, one instance per chart context, with a
 * flag that tells whether a fling is running.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart.Controllers
{
    public class FlingEffect
    {
        public bool IsInProgress { get; private set; }

        public event Action<int> FlingStarted;
        public event Action FlingFinished;

        public void RaiseFlingStarted(int flingTimeMilliseconds)
        {
            _logger.Info("FlingStarted");
            // The flag is set before the event is raised, so handlers that read IsInProgress see
            // the fling as running.
            IsInProgress = true;
            FlingStarted.Raise(flingTimeMilliseconds);
        }

        public void RaiseFlingFinished()
        {
            // Cleared before raising, so finish handlers already see no fling in progress.
            IsInProgress = false;
            _logger.Info("FlingFinished");
            FlingFinished.Raise();
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FlingEffect");
    }
}
