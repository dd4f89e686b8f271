/*
 * Adds to IBlotterItemViewModel the get-only fields of a closed position entry: profit, display
 * texts, environment type, direction, symbol, quantity, optional protection levels, position id
 * and an action command with its label.
 */
using Common.Domain;
using Common.Domain.Account;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IPositionClosedItemViewModel : IBlotterItemViewModel
    {
        /// <summary>
        /// Exposed beside the raw decimal NetProfit as a ready string, so views need not format the
        /// number themselves.
        /// </summary>
        string NetProfitWithDepositCurrency { get; }
        decimal NetProfit { get; }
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
        string ActionText { get; }
        INavigationCommand ActionCommand { get; }
    }
}
