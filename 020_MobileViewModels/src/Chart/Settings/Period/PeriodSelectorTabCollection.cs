/*
 * Creates the four period selector tabs and ties their lifetime to the active tab registry: each
 * tab is built from its factory in the constructor, all are registered together, and all are
 * unregistered and disposed together on Dispose.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Navigation.Registry;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period;

[Export(InstanceKind.PerDependency, typeof(IPeriodSelectorTabCollection))]
public class PeriodSelectorTabCollection : IPeriodSelectorTabCollection
{
	private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

	public PeriodSelectorTabCollection(
		IActiveTabViewModelRegistry activeTabViewModelRegistry,
		IFactory<IPeriodSelectorStandardTabViewModel> periodSelectorStandardTabViewModelFactory,
		IFactory<IPeriodSelectorTickTabViewModel> periodSelectorTickTabViewModelFactory,
		IFactory<IPeriodSelectorRenkoTabViewModel> periodSelectorRenkoTabViewModelFactory,
		IFactory<IPeriodSelectorRangeTabViewModel> periodSelectorRangeTabViewModelFactory)
	{
		_activeTabViewModelRegistry = activeTabViewModelRegistry;
		// Array order is Standard, Tick, Renko, Range, and this is the order in which
		// AvailableTabs hands them to the tabbed page.
		AvailableTabs = new ITabViewModel[]
		{
			periodSelectorStandardTabViewModelFactory.Create(),
			periodSelectorTickTabViewModelFactory.Create(),
			periodSelectorRenkoTabViewModelFactory.Create(),
			periodSelectorRangeTabViewModelFactory.Create()
		};

		_activeTabViewModelRegistry.RegisterAll(AvailableTabs);
	}

	public ITabViewModel[] AvailableTabs { get; }

	/// <summary>
	/// The collection owns the tabs it created, so disposing it also disposes every one of them.
	/// </summary>
	public void Dispose()
	{
		_activeTabViewModelRegistry.UnregisterAndDisposeAll(AvailableTabs);
	}
}
