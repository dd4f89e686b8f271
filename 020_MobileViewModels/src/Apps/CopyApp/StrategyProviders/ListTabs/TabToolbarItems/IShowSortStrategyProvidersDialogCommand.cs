/*
 * A navigation command type of its own for showing the sort dialog.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
    public interface IShowSortStrategyProvidersDialogCommand : INavigationCommand
    {
    }
}
