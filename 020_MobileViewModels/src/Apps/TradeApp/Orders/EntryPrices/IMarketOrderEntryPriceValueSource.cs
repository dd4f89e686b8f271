/*
 * The market order entry price value source type, adding no members to its base.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    public interface IMarketOrderEntryPriceValueSource : IEntryPriceValueSource
    {
    }
}
