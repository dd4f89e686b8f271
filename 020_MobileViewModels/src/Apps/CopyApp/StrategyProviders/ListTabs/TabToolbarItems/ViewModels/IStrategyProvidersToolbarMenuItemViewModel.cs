/*
 * Gives the strategy provider toolbar menu a distinct type, declaring no further members.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels
{
	public interface IStrategyProvidersToolbarMenuItemViewModel : IToolbarMenuViewModel
	{
	}
}
