/*
 * Presents a UIThreadSamplingMonitor's results for binding. Loading and
 * MaxWaitingTimeInMilliseconds read the monitor directly on each access. A one-second UI-thread
 * timer tells listeners to read them again, and both the monitor and the timer are disposed with
 * this object.
 */
using System;
using System.ComponentModel;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public class SamplingViewModel : ISamplingViewModel
    {
        private readonly IUIThreadSamplingMonitor _samplingMonitor;
        private readonly IUIThreadTimer _refreshTimer;

        public SamplingViewModel(IFactory<IUIThreadSamplingMonitor> samplingMonitorFactory,
            IUIThreadTimerFactory uiThreadTimerFactory)
        {
            _samplingMonitor = samplingMonitorFactory.Create();
            _refreshTimer = uiThreadTimerFactory.CreateUIThreadTimer(OnRefreshTimerTick, TimeSpan.FromSeconds(1),
                true, TimerPriority.Normal);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int Loading => _samplingMonitor.Loading;

        public int MaxWaitingTimeInMilliseconds => _samplingMonitor.MaxWaitingTimeInMilliseconds;

        private void OnRefreshTimerTick()
        {
            // An empty property name in PropertyChanged means all properties changed, so one event
            // refreshes both values.
            PropertyChanged.Raise(this, string.Empty);
        }

        public void Dispose()
        {
            _samplingMonitor.Dispose();
            _refreshTimer.Dispose();
        }
    }
}
