/*
 * Collects menu items into a list in the order the fluent calls arrive, and Build returns them as
 * an array. Each Add method returns this context, so blocks can chain their calls. The typed
 * overloads create items through the item factory before adding them. Separators are added only
 * when the strategy says the menu should have them.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation.Items;
using Mobile.ViewModels.Navigation.Items.Factory;

namespace Mobile.ViewModels.Navigation.Builder
{
	public class MenuItemsCollectionBuildingContext : IMenuItemsCollectionBuildingContext
	{
		private readonly IMenuItemViewModelFactory _menuItemViewModelFactory;
		private readonly IMenuItemSeparatorInsertionStrategy _separatorInsertionStrategy;
		private readonly List<IMenuItemViewModelBase> _viewModelsList = new List<IMenuItemViewModelBase>();

		public MenuItemsCollectionBuildingContext(IMenuItemViewModelFactory menuItemViewModelFactory, IMenuItemSeparatorInsertionStrategy separatorInsertionStrategy)
		{
			_menuItemViewModelFactory = menuItemViewModelFactory;
			_separatorInsertionStrategy = separatorInsertionStrategy;
		}

		public IMenuItemsCollectionBuildingContext AddItem(IMenuItemViewModelBase viewModel)
		{
			// Nothing here checks for null or duplicates, so an item added twice appears twice.
			_viewModelsList.Add(viewModel);
			return this;
		}

		public IMenuItemsCollectionBuildingContext AddSeparatorIfNeeded()
		{
			// Read on each call; when it is false the call adds nothing and still returns this
			// context for chaining.
			if (_separatorInsertionStrategy.ShouldMenuHaveSeparators)
			{
				AddItem(_menuItemViewModelFactory.CreateSeparator());
			}

			return this;
		}

		public IMenuItemsCollectionBuildingContext AddNavigationItem<TViewModel>(Func<string> getTitle, MenuIconType? menuIconType, bool isVisible = true)
			where TViewModel : IFullScreenViewModel
		{
			return AddItem(_menuItemViewModelFactory.CreateNavigationItem<TViewModel>(getTitle, menuIconType, isVisible));
		}

		public IMenuItemsCollectionBuildingContext AddNavigationItem(AppKind appKind, Func<string> getTitle, MenuIconType menuIconType)
		{
			return AddItem(_menuItemViewModelFactory.CreateNavigationItem(appKind, getTitle, menuIconType));
		}

		public IMenuItemsCollectionBuildingContext AddItem(Func<string> getTitle, IMobileCommand command, MenuIconType? menuIconType = null, bool isVisible = true)
		{
			return AddItem(_menuItemViewModelFactory.CreateItem(getTitle, command, menuIconType, isVisible));
		}

		public IMenuItemViewModelBase[] Build()
		{
			// Copies the list, so later additions do not change arrays that were already returned.
			return _viewModelsList.ToArray();
		}
	}
}
