/*
 * Root tabbed page of the trade app. It owns an action button, provides an account selector and
 * handles back presses itself. It also exposes a linked-accounts selector.
 */
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.ActionBar;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs;

public interface ITradeAppViewModel : ITabbedPageViewModel, IRootViewModel, ICustomBackPressedHandlerViewModel, IPageViewModelWithoutBackStack, IPageViewModelWithoutTradeTabsBelow, IActionButtonOwner,
	IAccountSelectorProvider
{
	ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }
}
