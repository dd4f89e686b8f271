/*
 * Gives the aggregate positions toolbar item its own type, adding no members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IAggregatePositionsToolbarItemViewModel : IToolbarItemViewModel
    {
    }
}
