/*
 * Reads and stores a default size for each symbol through a get and set pair keyed by the symbol.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.Sizes
{
    using Common.Domain.Symbols;
    using Common.Domain.Sizes;

    public interface ISymbolDefaultSizeService
    {
        Size GetDefaultSize(ISymbol symbolModel);
        void SetDefaultSize(ISymbol symbolModel, Size size);
    }
}
