/*
 * Fluent builder for menu items in which each Add method returns a building context so calls can
 * be chained, and Build returns the collected items as an array.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation.Items;
namespace Mobile.ViewModels.Navigation.Builder
{
    public interface IMenuItemsCollectionBuildingContext
    {
        IMenuItemsCollectionBuildingContext AddItem(IMenuItemViewModelBase viewModel);

        IMenuItemsCollectionBuildingContext AddSeparatorIfNeeded();

        /// <summary>
        /// TViewModel must be a full-screen view model, the icon may be null and isVisible defaults
        /// to true.
        /// </summary>
        IMenuItemsCollectionBuildingContext AddNavigationItem<TViewModel>(
            Func<string> getTitle, 
            MenuIconType? menuIconType,
            bool isVisible = true)
            where TViewModel : IFullScreenViewModel;

        IMenuItemsCollectionBuildingContext AddItem(
            Func<string> getTitle,
            IMobileCommand command,
            MenuIconType? menuIconType = null,
            bool isVisible = true);

        /// <summary>
        /// App-kind navigation item; unlike the generic overload, this one requires an icon.
        /// </summary>
        IMenuItemsCollectionBuildingContext AddNavigationItem(
            Domain.Services.App.AppKind appKind, 
            Func<string> getTitle, 
            MenuIconType menuIconType);

        IMenuItemViewModelBase[] Build();
    }
}
