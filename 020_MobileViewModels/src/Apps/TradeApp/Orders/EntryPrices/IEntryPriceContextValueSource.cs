/*
 * An entry price value source type that adds no members to its base.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
    public interface IEntryPriceContextValueSource : IEntryPriceValueSource
    {
    }
}
