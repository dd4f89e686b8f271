/*
 * Checks stop order entry prices, testing a sell price against the current bid and a buy price
 * against the ask through TradeOperationHelper.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.ViewModels.Validation;
using Core.Container.Attributes;

namespace Common.ViewModels.Orders.Create.Pending.Strategies
{
    [Export(InstanceKind.Single, typeof(INewStopOrderStrategy))]
    public class NewStopOrderStrategy : NewOrderStrategyBase, INewStopOrderStrategy
    {
        /// <summary>
        /// Uses the stop-specific sell check against the bid, in contrast to the limit strategy.
        /// </summary>
        public override bool CanSell(ISymbol symbol, decimal sellPrice)
        {
            return TradeOperationHelper.IsSellStopOrderEntryPriceValid(symbol.Bid, sellPrice);
        }

        public override bool CanBuy(ISymbol symbol, decimal buyPrice)
        {
            return TradeOperationHelper.IsBuyStopOrderEntryPriceValid(symbol.Ask, buyPrice);
        }
    }
}
