/*
 * Abstract base for pending-order strategies that each decide whether a sell or buy entry price is
 * allowed for a symbol.
 */
using Common.Domain.Symbols;

namespace Common.ViewModels.Orders.Create.Pending.Strategies
{
    public abstract class NewOrderStrategyBase : INewOrderStrategy
    {
        public abstract bool CanSell(ISymbol symbol, decimal sellPrice);

        public abstract bool CanBuy(ISymbol symbol, decimal buyPrice);
    }
}
