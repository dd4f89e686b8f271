/*
 * Gives the bonuses tab's toolbar items provider a distinct type, nothing more.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IBonusesTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
