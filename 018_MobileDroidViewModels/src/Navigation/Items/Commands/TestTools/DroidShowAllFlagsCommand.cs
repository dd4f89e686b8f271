/*
 * Test-tools command that, when run on the main thread, navigates to the all-flags view model
 * through the navigation service.
 */
using Mobile.Droid.ViewModels.TestTools;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Items.Commands.TestTools;

namespace Mobile.Droid.ViewModels.Navigation.Items.Commands.TestTools
{
    public class DroidShowAllFlagsCommand : MobileCommandBase, IShowAllFlagsCommand
    {
        private readonly INavigationService _navigationService;

        public DroidShowAllFlagsCommand(INavigationService navigationService) : base(true)
        {
            _navigationService = navigationService;
        }

        protected override void ExecuteForMainThread()
        {
            // Pushed with no parameter. This push also closes any existing item of that type
            // unless the view model opts into circular navigation.
            _navigationService.Push(typeof(AllFlagsViewModel));
        }
    }
}
