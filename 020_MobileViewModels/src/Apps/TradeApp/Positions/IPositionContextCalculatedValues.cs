/*
 * Exposes nullable stop-loss and take-profit distances and a Recalculated event with no arguments,
 * after which both should be read again.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    using System;

    public interface IPositionContextCalculatedValues: IDisposable
    {
        decimal? StopLossDistance { get; }
        decimal? TakeProfitDistance { get; }
        event Action Recalculated;
    }
}
