/*
 * Creates single menu item view models: navigation items by view model type or by app kind,
 * command items and separators. These match the Add methods on
 * IMenuItemsCollectionBuildingContext.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Factory
{
    public interface IMenuItemViewModelFactory
    {
        IMenuItemViewModelBase CreateNavigationItem<TViewModel>(
            Func<string> getTitle,
            MenuIconType? menuIconType, 
            bool isVisible = true) where TViewModel : IFullScreenViewModel;

        /// <summary>
        /// Here the icon is required, unlike in the other creators.
        /// </summary>
        IMenuItemViewModelBase CreateNavigationItem(
            Domain.Services.App.AppKind appKind,
            Func<string> getTitle,
            MenuIconType menuIconType);

        IMenuItemViewModelBase CreateItem(
            Func<string> getTitle, 
            IMobileCommand command, 
            MenuIconType? menuIconType = null,
            bool isVisible = true);
        
        IMenuItemViewModelBase CreateSeparator();
    }
}
