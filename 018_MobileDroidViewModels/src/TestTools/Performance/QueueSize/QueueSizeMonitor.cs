/*
 * Tracks, per dispatcher priority, how many actions have been scheduled but not yet started.
 * Scheduled increments the counter for that priority and Started decrements it. Each change is a
 * read-modify-write through GetCounter and SetCounter under one lock. The counts are plain
 * properties that QueueSizeViewModel reads on its timer, and Dispose unsubscribes both events.
 */
using System;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public class QueueSizeMonitor : IQueueSizeMonitor
    {
        private readonly IThreadDispatcherEvents _dispatcherEvents;
        private readonly object _syncObject = new object();

        public QueueSizeMonitor(IThreadDispatcherEvents dispatcherEvents)
        {
            _dispatcherEvents = dispatcherEvents;

            _dispatcherEvents.Scheduled += OnScheduled;
            _dispatcherEvents.Started += OnStarted;
        }

        public int HighCount { get; private set; }
        public int MiddleCount { get; private set; }
        public int LowCount { get; private set; }

        private void OnStarted(DispatcherPriority priority, Action action)
        {
            // The lock keeps a concurrent Scheduled from running between GetCounter and
            // SetCounter, which would lose one of the two updates.
            lock (_syncObject)
            {
                var counter = GetCounter(priority);
                counter--;
                // Clamped at zero. An action scheduled before the monitor subscribed still raises
                // Started, which would otherwise drive the count to -1.
                if (counter < 0)
                {
                    counter = 0;
                }
                SetCounter(priority, counter);
            }
        }

        /// <summary>
        /// Each priority has its own counter.
        /// </summary>
        private int GetCounter(DispatcherPriority priority)
        {
            switch (priority)
            {
                case DispatcherPriority.Low:
                    return LowCount;
                case DispatcherPriority.Middle:
                    return MiddleCount;
                case DispatcherPriority.High:
                    return HighCount;
                default:
                    // Only Low, Middle and High are counted; any other priority value throws here
                    // and again in SetCounter.
                    throw new ArgumentOutOfRangeException(nameof(priority), priority, null);
            }
        }

        private void SetCounter(DispatcherPriority priority, int counter)
        {
            switch (priority)
            {
                case DispatcherPriority.Low:
                    LowCount = counter;
                    break;
                case DispatcherPriority.Middle:
                    MiddleCount = counter;
                    break;
                case DispatcherPriority.High:
                    HighCount = counter;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(priority), priority, null);
            }
        }
        /// <summary>
        /// For example, three High actions scheduled and then one started leaves HighCount at 2.
        /// </summary>
        private void OnScheduled(DispatcherPriority priority)
        {
            lock (_syncObject)
            {
                var counter = GetCounter(priority);
                // checked makes a count already at int.MaxValue throw OverflowException instead of
                // wrapping to a negative number.
                checked
                {
                    counter++;
                }
                SetCounter(priority, counter);
            }
        }

        public void Dispose()
        {
            _dispatcherEvents.Scheduled -= OnScheduled;
            _dispatcherEvents.Started -= OnStarted;
        }
    }
}
