/*
 * Turns a QueueSizeMonitor's per-priority counts into three bindable label strings. The monitor is
 * created from the dispatcher events and counts continuously. A one-second main-thread timer
 * copies the counts into High, Middle and Low, and those strings stay null until the first tick.
 * Dispose releases both the monitor and the timer.
 */
using System;
using Common.Domain.Timers;
using Core.Container;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public class QueueSizeViewModel : ViewModel, IQueueSizeViewModel
    {
        private readonly IActiveStateMainThreadTimer _timer;
        private readonly IQueueSizeMonitor _queueSizeMonitor;
        private string _high;
        private string _low;
        private string _middle;

        public QueueSizeViewModel(IThreadDispatcherEvents dispatcherEvents,
            IFactory<IThreadDispatcherEvents, IQueueSizeMonitor> queueSizeMonitorFactory,
            IActiveStateMainThreadTimerFactory timerFactory)
        {
            _queueSizeMonitor = queueSizeMonitorFactory.Create(dispatcherEvents);
            // The interval sets how often the labels update, so changes between ticks never appear
            // on their own.
            _timer = timerFactory.CreateActiveStateMainThreadTimer(OnTimerTick, TimeSpan.FromSeconds(1),
                true, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
        }

        public string High
        {
            get => _high;
            private set => SetProperty(ref _high, value, nameof(High));
        }

        public string Middle
        {
            get => _middle;
            private set => SetProperty(ref _middle, value, nameof(Middle));
        }

        public string Low
        {
            get => _low;
            private set => SetProperty(ref _low, value, nameof(Low));
        }

        /// <summary>
        /// Each tick formats the current counts; for example, HighCount 2 becomes "High: 2", and
        /// SetProperty raises the change notification for each label.
        /// </summary>
        private void OnTimerTick()
        {
            High = $"High: {_queueSizeMonitor.HighCount}";
            Middle = $"Middle: {_queueSizeMonitor.MiddleCount}";
            Low = $"Low: {_queueSizeMonitor.LowCount}";
        }

        public void Dispose()
        {
            _queueSizeMonitor.Dispose();
            _timer.Dispose();
        }
    }
}
