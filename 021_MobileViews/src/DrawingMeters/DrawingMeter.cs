/*
 * Times draws using ILocalTimeService, in milliseconds. It records how long each draw waited after
 * being requested and how long it took from start to finish. GetMetrics summarises the samples
 * collected since the last Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Time;

namespace Mobile.Views.DrawingMeters
{
    public class DrawingMeter : IDrawingMeter
    {
        private readonly ILocalTimeService _localTimeService;
        
        private DateTime _drawStartedTime;
        private DateTime? _requestTime;
        private readonly List<int> _drawingTimes = new List<int>();
        private readonly List<int> _waitingTimes = new List<int>();

        public DrawingMeter(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public void DrawRequested()
        {
            // Only the first request after the previous start is kept. The wait is therefore
            // measured from the earliest pending request.
            if (_requestTime == null)
            {
                _requestTime = _localTimeService.LocalUtcNow;
            }
        }

        public void DrawFinished()
        {
            // Expects DrawStarted to have been called for this draw, because the span is measured
            // from the time that call recorded.
            int drawingTime = (int)(_localTimeService.LocalUtcNow - _drawStartedTime).TotalMilliseconds;
            _drawingTimes.Add(drawingTime);
        }

        public DrawingMetrics GetMetrics()
        {
            // An empty list gives 0. The average is truncated to an int, so waits of 3 and 4 give
            // 3.
            int maxWaitingTime = _waitingTimes.Any() ? _waitingTimes.Max() : 0; 
            int averageWaitingTime = _waitingTimes.Any() ? (int)_waitingTimes.Average() : 0;
            int maxDrawingTime = _drawingTimes.Any() ? _drawingTimes.Max() : 0;

            return new DrawingMetrics(maxWaitingTime, averageWaitingTime, maxDrawingTime);
        }

        /// <summary>
        /// Clears the samples only; a pending request time is kept.
        /// </summary>
        public void Reset()
        {
            _waitingTimes.Clear();
            _drawingTimes.Clear();
        }

        public void DrawStarted()
        {
            _drawStartedTime = _localTimeService.LocalUtcNow;
            // A wait sample is recorded only when a request is pending. Clearing the request
            // afterwards means each request yields at most one sample.
            if (_requestTime != null)
            {
                int waitingTime = (int)(_localTimeService.LocalUtcNow - _requestTime.Value).TotalMilliseconds;
                _requestTime = null;
                _waitingTimes.Add(waitingTime);
            }
        }
    }
}
