/*
 * View model for the main menu. It holds the navigation header, the menu items and the balance
 * line, and mirrors the menu's open state with a shared visibility service in both directions. The
 * constructor only stores dependencies and starts listening. The child view models are created by
 * Initialize, so they stay null until it runs. Dispose stops listening and disposes the visibility
 * field and any children that were created.
 */
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.BalanceLine;
using Mobile.ViewModels.Navigation.Factory;
using Mobile.ViewModels.Navigation.Items;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.PerDependency, typeof(IMenuViewModel))]
    public class MenuViewModel : ViewModel, IMenuViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isVisible;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        private readonly IFactory<INavigationHeaderViewModel> _navigationHeaderViewModelFactory;
        private readonly IMenuItemsObservableCollectionFactory _menuItemsObservableCollectionFactory;
        private readonly IFactory<IBalanceLineViewModel> _balanceLineViewModelFactory;

        public MenuViewModel(
            IMainMenuVisibilityService mainMenuVisibilityService,
            IFactory<INavigationHeaderViewModel> navigationHeaderViewModelFactory,
            IMenuItemsObservableCollectionFactory menuItemsObservableCollectionFactory,
            IFactory<IBalanceLineViewModel> balanceLineViewModelFactory)
        {
            // Created with this view model as owner and false as the initial value, so the menu
            // starts hidden until the service reports a change or the setter runs.
            _isVisible = MobileThreadSafeFields.CreateMutable(this, false);

            _mainMenuVisibilityService = mainMenuVisibilityService;
            _navigationHeaderViewModelFactory = navigationHeaderViewModelFactory;
            _menuItemsObservableCollectionFactory = menuItemsObservableCollectionFactory;
            _balanceLineViewModelFactory = balanceLineViewModelFactory;

            // listen to global visibility changed
            _mainMenuVisibilityService.IsOpenedChanged += OnIsOpenedChanged;
        }

        #region Navigation Header Viewmodel

        [CanBeNull]
        public INavigationHeaderViewModel NavigationHeaderViewModel
        {
            get;
            private set;
        }

        #endregion

        #region MenuItems set from MenuConfiguration

        public IUIThreadCollection<IMenuItemViewModelBase> MenuItems
        {
            get;
            private set;
        }

        #endregion

        #region Balance

        public IBalanceLineViewModel BalanceLineViewModel
        {
            get;
            private set;
        }

        #endregion

        public void Initialize()
        {
            NavigationHeaderViewModel = _navigationHeaderViewModelFactory.Create();
            MenuItems = _menuItemsObservableCollectionFactory.Create();
            BalanceLineViewModel = _balanceLineViewModelFactory.Create();

            // Raised after all three children exist, so bindings that read these properties
            // earlier, while they were null, pick up the new values.
            RaiseAllPropertiesChanged();
        }

        #region Visibility Property

        public bool IsVisible
        {
            // only IsOpen property should be changed when this value changes
            get
            {
                return _isVisible.Get();
            }
            set
            {
                // The value is stored locally and then forwarded to the shared service, so setting
                // IsVisible from a view opens or closes the menu globally.
                _isVisible.Set(value);

                _mainMenuVisibilityService.IsOpened = value;
            }
        }

        #region Visibility Handling

        private void OnIsOpenedChanged()
        {
            // Assigning through the setter updates the local field and also writes the same value
            // back to the service it was just read from.
            IsVisible = _mainMenuVisibilityService.IsOpened;
        }

        #endregion

        #endregion
        
        public void Dispose()
        {
            // Unsubscribing comes first so a late IsOpenedChanged cannot reach the setter after
            // the field is disposed.
            _mainMenuVisibilityService.IsOpenedChanged -= OnIsOpenedChanged;

            _isVisible.Dispose();

            // The null-conditional calls cover Dispose before Initialize, when no children were
            // created.
            NavigationHeaderViewModel?.Dispose();
            MenuItems?.Dispose();
            BalanceLineViewModel?.Dispose();
        }
    }
}
