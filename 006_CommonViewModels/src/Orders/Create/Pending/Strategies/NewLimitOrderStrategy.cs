/*
 * Checks limit order entry prices, testing a sell price against the current bid and a buy price
 * against the ask through TradeOperationHelper.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.ViewModels.Validation;
using Core.Container.Attributes;

namespace Common.ViewModels.Orders.Create.Pending.Strategies
{
    [Export(InstanceKind.Single, typeof(INewLimitOrderStrategy))]
    public class NewLimitOrderStrategy : NewOrderStrategyBase, INewLimitOrderStrategy
    {
        /// <summary>
        /// Sell limits are checked against the bid, the side a sell would fill at.
        /// </summary>
        public override bool CanSell(ISymbol symbol, decimal sellPrice)
        {
            return TradeOperationHelper.IsSellLimitOrderEntryPriceValid(symbol.Bid, sellPrice);
        }

        public override bool CanBuy(ISymbol symbol, decimal buyPrice)
        {
            return TradeOperationHelper.IsBuyLimitOrderEntryPriceValid(symbol.Ask, buyPrice);
        }
    }
}
