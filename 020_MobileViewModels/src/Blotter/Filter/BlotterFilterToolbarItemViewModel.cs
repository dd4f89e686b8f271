using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Blotter.Filter
{
	/// <summary>
	/// PerDependency, so each toolbar gets its own item that navigates to the filter
	/// screen.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(IBlotterFilterToolbarItemViewModel))]
	public class BlotterFilterToolbarItemViewModel : NavigationToolbarItemBase<FilterEventsViewModel>,
		IBlotterFilterToolbarItemViewModel
	{
		public BlotterFilterToolbarItemViewModel(
			INavigationService navigationService,
			INavigationCommandFactory navigationCommandFactory)
			: base(TabToolbarItemKind.Filter, navigationService, navigationCommandFactory)
		{
		}
	}
}
