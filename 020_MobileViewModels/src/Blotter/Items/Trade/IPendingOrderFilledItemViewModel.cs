/*
 * Adds to IBlotterItemViewModel the get-only fields of a filled pending order entry, keyed by
 * OrderId, with direction and order type merged into one text, optional protection levels and a
 * position action view model.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IPendingOrderFilledItemViewModel : IBlotterItemViewModel
    {
        string Title { get; }
        string AccountText { get; }
        string MainMessageText { get; }
        EnvironmentType EnvironmentType { get; }
        string DirectionAndOrderTypeText { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long OrderId { get; }
        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
