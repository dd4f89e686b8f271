/*
 * Disposable monitor with separate high, middle and low integer counts.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.QueueSize
{
    public interface IQueueSizeMonitor : IDisposable
    {
        int HighCount { get; }
        int MiddleCount { get; }
        int LowCount { get; }
    }
}
