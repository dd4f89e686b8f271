/*
 * Copy feature root page: it combines the root, no-back-stack, no-trade-tabs, tabbed, async
 * initialization, validation, action button and custom back-press contracts, and adds a navigation
 * command that shows help.
 */
using Mobile.Domain.Async;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp
{
    public interface ICopyAppViewModel :
        IRootViewModel,
        IPageViewModelWithoutBackStack,
        IPageViewModelWithoutTradeTabsBelow,
        ITabbedPageViewModel,
        IPageViewModel,
        IAsyncInitialization,
        IViewModelWithValidation,
        IActionButtonOwner,
        ICustomBackPressedHandlerViewModel
    {
        INavigationCommand ShowHelpCommand { get; }
    }
}
