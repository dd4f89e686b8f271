/*
 * Observable view of a sampled loading value and the maximum waiting time in milliseconds.
 */
using System;
using System.ComponentModel;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Sampling
{
    public interface ISamplingViewModel : INotifyPropertyChanged, IDisposable
    {
        int Loading { get; }
        int MaxWaitingTimeInMilliseconds { get; }
    }
}
