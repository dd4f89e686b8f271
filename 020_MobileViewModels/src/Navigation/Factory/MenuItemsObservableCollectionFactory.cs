/*
 * Produces the menu as a collection for the UI in three steps. The registered menu items factory
 * builds the item list, the parameterised container factory wraps it in an observable collection,
 * and the UI-thread collection factory wraps that in turn. The instance is shared, but each Create
 * call runs the whole chain again and yields a new collection over a freshly composed item list.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Navigation.Items;

namespace Mobile.ViewModels.Navigation.Factory
{
	[Export(InstanceKind.Single, typeof (IMenuItemsObservableCollectionFactory))]
	public class MenuItemsObservableCollectionFactory : IMenuItemsObservableCollectionFactory
	{
		private readonly IMenuItemsCollectionFactory _menuItemsCollectionFactory;
		private readonly Core.Container.IFactory<IEnumerable<IMenuItemViewModelBase>, IMenuItemsObservableCollection>
			_menuItemsObservableCollectionFactory;
		private readonly IUIThreadCollectionFactory _uiThreadCollectionFactory;

		public MenuItemsObservableCollectionFactory(
			IMenuItemsCollectionFactory menuItemsCollectionFactory,
			IUIThreadCollectionFactory uiThreadCollectionFactory,
			Core.Container.IFactory<IEnumerable<IMenuItemViewModelBase>, IMenuItemsObservableCollection> menuItemsObservableCollectionFactory)
		{
			_menuItemsCollectionFactory = menuItemsCollectionFactory;
			_uiThreadCollectionFactory = uiThreadCollectionFactory;
			_menuItemsObservableCollectionFactory = menuItemsObservableCollectionFactory;
		}

		public IUIThreadCollection<IMenuItemViewModelBase> Create()
		{
			IEnumerable<IMenuItemViewModelBase> menuItems = _menuItemsCollectionFactory.Create();
			IMenuItemsObservableCollection menuItemObservableCollection = _menuItemsObservableCollectionFactory.Create(menuItems);
			return _uiThreadCollectionFactory.Create(menuItemObservableCollection);
		}
	}
}
