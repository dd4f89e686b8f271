/*
 * Decides whether a sell or a buy at a given price is allowed for a symbol.
 */
using Common.Domain.Symbols;

namespace Common.ViewModels.Orders.Create.Pending.Strategies
{
    public interface INewOrderStrategy
    {
        bool CanSell(ISymbol symbol, decimal sellPrice);

        bool CanBuy(ISymbol symbol, decimal buyPrice);
    }
}
