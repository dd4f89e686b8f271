/*
 * A tabbed page that also handles back presses itself; no members added.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
	public interface IFundsManagementViewModel : ITabbedPageViewModel, ICustomBackPressedHandlerViewModel
	{
	}
}
