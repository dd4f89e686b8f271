/*
 * Overflow menu toolbar item that creates and owns three child toolbar items: filter, sort and
 * view-mode switcher. Each is built through its own factory in the constructor, in that order.
 * Dispose disposes all three. The menu item itself has an empty title and a fixed Menu kind.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels
{
	[Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProvidersToolbarMenuItemViewModel))]
	public class StrategyProvidersToolbarMenuItemViewModel : ViewModel, IStrategyProvidersToolbarMenuItemViewModel
	{
		public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Menu;

		public bool IsVisible { get; } = true;

		public string Title { get; } = string.Empty;

		public StrategyProvidersToolbarMenuItemViewModel(
			IFactory<IStrategyProvidersFilterToolbarItemViewModel> strategyProvidersFilterToolbarItemViewModelFactory,
			IFactory<ISortStrategyProvidersToolbarItemViewModel> sortStrategiesToolbarItemViewModelFactory,
			IFactory<IStrategyProvidersViewModeSwitcherToolbarItemViewModel> strategyProvidersViewModeSwitcherToolbarItemViewModelFactory)
		{
			// The list order sets the order in which the menu shows its entries. Each factory call
			// makes a fresh child, and this item disposes it later.
			MenuItems = new List<IToolbarItemViewModel>
			{
				strategyProvidersFilterToolbarItemViewModelFactory.Create(),
				sortStrategiesToolbarItemViewModelFactory.Create(),
				strategyProvidersViewModeSwitcherToolbarItemViewModelFactory.Create()
			};
		}

		public IMobileCommand Command { get; }

		public List<IToolbarItemViewModel> MenuItems { get; }

		public void Dispose()
		{
			// The children are created here, not shared, so this item must dispose each of them.
			MenuItems.DisposeAll();
		}
	}
}
