/*
 * Base autochartist contract with async initialization and disposal. ImageViewModel is marked
 * CanBeNull, so callers must handle a missing image.
 */
using System;
using JetBrains.Annotations;
using Mobile.Domain.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    public interface IAutochartistViewModel : IAsyncInitialization, IDisposable
    {
        [CanBeNull]
        IImageViewModel ImageViewModel { get; }

        string DirectionString { get; }
        int? Direction { get; }
        string LengthString { get; }
        int? Quality { get; }
        string PredictionPriceFromString { get; }
        string PatternString { get; }
    }
}
