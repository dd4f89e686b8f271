/*
 * Disposable source of an integer loading value, with a change event.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    public interface ILoadingMonitor : IDisposable
    {
        int Loading { get; }
        event Action Changed;
    }
}
