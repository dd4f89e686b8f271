/*
 * Adds to IBlotterItemViewModel the get-only fields of a filled market order entry: display texts,
 * environment type, trade side, symbol, quantity, optional protection levels, the position id and
 * a position action view model.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IMarketOrderFilledItemViewModel : IBlotterItemViewModel
    {
        string Title { get; }
        string AccountText { get; }
        string MainMessageText { get; }
        EnvironmentType EnvironmentType { get; }
        TradeSide TradeSide { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }
        /// <summary>
        /// Both levels are nullable, so an entry can carry no take profit or no stop loss value.
        /// </summary>
        double? TakeProfit { get; }
        double? StopLoss { get; }
        long PositionId { get; }
        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
