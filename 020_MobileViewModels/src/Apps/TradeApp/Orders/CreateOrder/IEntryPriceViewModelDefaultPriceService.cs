/*
 * Contract returning a nullable default entry price for a symbol.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    using Common.Domain.Symbols;

    public interface IEntryPriceViewModelDefaultPriceService
    {
        decimal? GetDefaultPrice(ISymbol symbolModel);
    }
}
