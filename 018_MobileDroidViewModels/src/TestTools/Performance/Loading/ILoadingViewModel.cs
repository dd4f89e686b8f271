/*
 * Disposable view model that exposes an integer loading value.
 */
using System;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    public interface ILoadingViewModel : IDisposable
    {
        int Loading { get; }
    }
}
