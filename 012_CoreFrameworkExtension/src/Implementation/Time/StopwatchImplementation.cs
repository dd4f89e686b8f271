/*
 * Wraps System.Diagnostics.Stopwatch behind IStopwatch and mirrors its running state in IsStarted,
 * which is updated just before each underlying call. Elapsed comes straight from the inner
 * stopwatch, so Start after Stop resumes accumulating time while Restart zeroes it first.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Time;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace Core.Framework.Extension.Implementation.Time
{
    public sealed class StopwatchImplementation : IStopwatch
    {
        private readonly Stopwatch _stopWatch;

        public StopwatchImplementation()
        {
            _stopWatch = new Stopwatch();
            IsStarted = false;
        }

        public TimeSpan Elapsed
        {
            get
            {
                return _stopWatch.Elapsed;
            }
        }

        public bool IsStarted
        {
            get;
            private set;
        }

        public void Start()
        {
            IsStarted = true;
            _stopWatch.Start();
        }

        public void Restart()
        {
            IsStarted = true;
            _stopWatch.Restart();
        }

        public void Stop()
        {
            // Stopping freezes Elapsed at the accumulated time without resetting it.
            IsStarted = false;
            _stopWatch.Stop();
        }
    }
}
