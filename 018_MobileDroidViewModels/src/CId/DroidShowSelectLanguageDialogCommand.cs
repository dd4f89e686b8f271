/*
 * A navigation command whose action pushes the language selection dialog. The base
 * NavigationCommand receives the back-stack event source and navigation service along with that
 * action.
 */
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.CId
{
    public class DroidShowSelectLanguageDialogCommand : NavigationCommand, IShowSelectLanguageDialogCommand
    {
        public DroidShowSelectLanguageDialogCommand(IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, INavigationService navigationService) : base(() => navigationService.Push(typeof(SelectLanguageDialogFragmentViewModel), null), uiBackStackMainThreadEventSource, navigationService)
        {
        }
    }
}
