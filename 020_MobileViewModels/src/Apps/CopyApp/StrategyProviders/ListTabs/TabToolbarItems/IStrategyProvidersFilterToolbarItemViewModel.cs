/*
 * Gives the strategy provider filter toolbar item a distinct type, nothing more.
 */
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
	public interface IStrategyProvidersFilterToolbarItemViewModel : IToolbarItemViewModel
	{
	}
}
