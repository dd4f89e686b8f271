/*
 * Command that, when run, pushes the sort strategy providers dialog by its view model type with a
 * null parameter. The back stack event source and navigation service are handed to the
 * NavigationCommand base.
 */
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
namespace Mobile.Droid.ViewModels.Apps.Copy {
    public class ShowSortStrategyProvidersDialogCommand : NavigationCommand, IShowSortStrategyProvidersDialogCommand {
        public ShowSortStrategyProvidersDialogCommand(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, INavigationService navigationService) :
            base(() => navigationService.Push(typeof(SortStrategyProvidersDialogFragmentViewModel), null), uiBackStackMainThreadEventSource, navigationService) {
        }
    }
}
