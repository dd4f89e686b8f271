/*
 * Hands out a fresh building context on each Create call, so one shared instance can build any
 * number of menus without their item lists mixing. Only the item factory and the separator
 * strategy are shared between contexts.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Navigation.Items.Factory;

namespace Mobile.ViewModels.Navigation.Builder
{
	[Export(InstanceKind.Single, typeof(IMenuItemsCollectionBuilder))]
	public class MenuItemsCollectionBuilder : IMenuItemsCollectionBuilder
	{
		private readonly IMenuItemViewModelFactory _menuItemViewModelFactory;
		private readonly IMenuItemSeparatorInsertionStrategy _separatorInsertionStrategy;

		public MenuItemsCollectionBuilder(IMenuItemViewModelFactory menuItemViewModelFactory, IMenuItemSeparatorInsertionStrategy separatorInsertionStrategy)
		{
			_menuItemViewModelFactory = menuItemViewModelFactory;
			_separatorInsertionStrategy = separatorInsertionStrategy;
		}

		public IMenuItemsCollectionBuildingContext Create()
		{
			return new MenuItemsCollectionBuildingContext(_menuItemViewModelFactory, _separatorInsertionStrategy);
		}
	}
}
