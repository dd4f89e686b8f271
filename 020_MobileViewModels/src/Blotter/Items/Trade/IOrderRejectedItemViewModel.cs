/*
 * Adds to IBlotterItemViewModel the get-only fields of a rejected order entry: display texts,
 * environment type, order type, symbol, quantity, optional protection levels, a reject reason and
 * a details command with its label.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IOrderRejectedItemViewModel : IBlotterItemViewModel
    {
        string Title { get; }
        string AccountText { get; }
        string MainMessageText { get; }
        EnvironmentType EnvironmentType { get; }
        string OrderTypeString { get; }
        string SymbolName { get; }
        string QuantityValueText { get; }
        double? TakeProfit { get; }
        double? StopLoss { get; }
        /// <summary>
        /// Keyed by OrderId, where the filled market order entry is keyed by PositionId.
        /// </summary>
        long OrderId { get; }
        string ShowDetailsText { get; }
        string RejectReasonText { get; }
        INavigationCommand ShowDetailsCommand { get; }
    }
}
