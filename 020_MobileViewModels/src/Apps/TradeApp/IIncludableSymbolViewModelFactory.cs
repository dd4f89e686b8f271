/*
 * Creates an inclusion toggle identified by a symbol name and an asset class name.
 */
namespace Mobile.ViewModels.Apps.TradeApp
{
    public interface IIncludableSymbolViewModelFactory
    {
        IIncludableSymbolViewModel Create(string symbolName, string assetClassName);
    }
}
