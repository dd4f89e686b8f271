/*
 * Disposable UI-thread sampler that reports loading and the maximum waiting time in milliseconds.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public interface IUIThreadSamplingMonitor : IDisposable
    {
        int Loading { get; }
        int MaxWaitingTimeInMilliseconds { get; }
    }
}
