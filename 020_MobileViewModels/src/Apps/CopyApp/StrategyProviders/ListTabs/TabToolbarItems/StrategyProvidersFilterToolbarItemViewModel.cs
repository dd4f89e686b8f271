/*
 * Toolbar entry for the strategy filter. It passes the Filter kind, the navigation service and the
 * navigation command factory to a base class that is parameterised by the filter view model. It
 * fixes the title to the localized "filter strategies" text.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersFilterToolbarItemViewModel))]
	public class StrategyProvidersFilterToolbarItemViewModel : NavigationToolbarItemBase<StrategyProvidersFilterViewModel>, IStrategyProvidersFilterToolbarItemViewModel
	{
		public override string Title { get; } = MobileStrings.StrategyProvidersFilterViewModel_FilterStrategies;

		public StrategyProvidersFilterToolbarItemViewModel(INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
			: base(TabToolbarItemKind.Filter, navigationService, navigationCommandFactory)
		{
		}
	}
}
