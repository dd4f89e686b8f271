/*
 * Disposable holder of raw image bytes that is initialized asynchronously.
 */
using System;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    public interface IImageViewModel : IAsyncInitialization, IDisposable
    {
        byte[] Image { get; }
    }
}
