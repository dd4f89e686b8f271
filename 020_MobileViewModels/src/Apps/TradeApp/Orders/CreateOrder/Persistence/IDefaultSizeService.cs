/*
 * Contract for reading and storing a default order size for each symbol.
 */
using Common.Domain.Symbols;
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public interface IDefaultSizeService
    {
        Size GetDefaultSizeForSymbol(ISymbol symbolModel);

        void SetDefaultSizeForSymbol(ISymbol symbolModel, Size size);
    }
}
