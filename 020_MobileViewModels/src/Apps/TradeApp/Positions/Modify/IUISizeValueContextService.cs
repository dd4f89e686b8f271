/*
 * Exposes a decimal size value and is disposable.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    using System;

    public interface IUISizeValueContextService : IDisposable
    {
        decimal Value { get; }
    }
}
