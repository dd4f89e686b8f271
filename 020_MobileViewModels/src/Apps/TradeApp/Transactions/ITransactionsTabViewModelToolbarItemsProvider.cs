/*
 * Gives the transactions tab its own toolbar items provider type, adding nothing further.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    public interface ITransactionsTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
