/*
 * Builds generic main-menu items. Each item is a CommonMenuItemViewModel given a title delegate,
 * an optional icon, a visibility flag and a command. Navigation items wrap a relay command that
 * either pushes a full-screen view model type or opens another app, while CreateItem takes a
 * command that is already built. The factory is registered as a single instance, and its three
 * injected services are shared by every item it creates.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Commands;
using Common.ViewModels.Localization;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation.Items.Factory
{
    [Export(InstanceKind.Single, typeof(IMenuItemViewModelFactory))]
    public class MenuItemViewModelFactory : IMenuItemViewModelFactory
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly INavigationService _navigationService;

        public MenuItemViewModelFactory(INavigationService navigationService, IMultiAppNavigationService multiAppNavigationService, ICurrentCultureService currentCultureService)
        {
            ThreadAssert.IsMain();
            
            _navigationService = navigationService;
            _multiAppNavigationService = multiAppNavigationService;
            _currentCultureService = currentCultureService;
        }

        /// <summary>
        /// The view model type is captured when the item is created and pushed on each tap;
        /// visibility is fixed at construction and is true unless the caller passes false.
        /// </summary>
        public IMenuItemViewModelBase CreateNavigationItem<TViewModel>(Func<string> getTitle, MenuIconType? menuIconType, bool isVisible = true)
            where TViewModel : IFullScreenViewModel
        { 
            var command = new MobileRelayCommand(() =>
            {
                _navigationService.Push(typeof(TViewModel));
            });
            
            return new CommonMenuItemViewModel(getTitle, menuIconType, isVisible, command, _currentCultureService);
        }
        
        public IMenuItemViewModelBase CreateNavigationItem(AppKind appKind, Func<string> getTitle, MenuIconType menuIconType)
        { 
            var command = new MobileRelayCommand(() =>
            {
                // Switches app with no parameters and a token that is never cancelled.
                _multiAppNavigationService.NavigateTo(appKind, null, PublicCancellationToken.None);
            });
            
            return new CommonMenuItemViewModel(getTitle, menuIconType, true, command, _currentCultureService);
        }

        public IMenuItemViewModelBase CreateItem(Func<string> getTitle, IMobileCommand command, MenuIconType? menuIconType = null, bool isVisible = true)
        {
            return new CommonMenuItemViewModel(getTitle, menuIconType, isVisible, command, _currentCultureService);
        }

        public IMenuItemViewModelBase CreateSeparator()
        {
            // A separator is the only item built here without the factory's services.
            return new MenuSeparatorViewModel();
        }
    }
}
