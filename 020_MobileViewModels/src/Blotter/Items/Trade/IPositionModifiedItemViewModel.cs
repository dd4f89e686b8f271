/*
 * Adds to IBlotterItemViewModel the get-only fields of a modified position entry: display texts,
 * environment type, direction, symbol, quantity, optional protection levels, the position id and a
 * position action view model.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IPositionModifiedItemViewModel : IBlotterItemViewModel
    {
        string Title { get; }
        string AccountText { get; }
        string MainMessageText { get; }
        EnvironmentType EnvironmentType { get; }
        string DirectionText { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long PositionId { get; }
        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
