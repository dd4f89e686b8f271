/*
 * Base for main page view models that builds the page's child view models only after the main
 * application signals it is initialized. The children are the menu, fluid onboarding ribbon,
 * notification panel, balance line, full-screen progress, bottom menu and tutorial. The
 * constructor starts that wait without awaiting it, so every child property stays null until the
 * wait completes. A private cancellation token ties the wait to Dispose, and a cancelled wait that
 * surfaces as OperationCanceledException returns without creating any child. Dispose releases
 * whichever children exist.
 */
namespace Mobile.ViewModels.Main
{
    using System;

    using Common.Domain.Extensions;
    using Common.ViewModels.Threading;

    using Core.Container;
    using Core.Framework.Extension.Cancellation;

    using Mobile.Domain.Application;
    using Mobile.ViewModels.Apps;
    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Main.BalanceLine;
    using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
    using Mobile.ViewModels.Main.Progress;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.Notifications;
    using Mobile.ViewModels.Tutorial;

    public abstract class MainPageViewModelBase : TabOrScreenViewModel,
                                                  IMainPageViewModel
    {
        private readonly IFactory<IBalanceLineWithChatViewModel> _balanceLineViewModelFactory;
        private readonly IFactory<IFluidOnBoardingRibbonViewModel> _fluidOnBoardingRibbonViewModelFactory;
        private readonly IFactory<IFullScreenProgressViewModel> _fullScreenProgressViewModelFactory;
        private readonly IFactory<IMenuViewModel> _menuViewModelFactory;
        private readonly IFactory<INotificationPanelViewModel> _notificationPaneViewModelFactory;
        private readonly IFactory<IBottomMenuViewModel> _tabsViewModelFactory;
        private readonly ITutorialViewModelFactory _tutorialViewModelFactory;

        /// <summary>
        /// Cancelled in Dispose; its public token is handed to the initialization wait.
        /// </summary>
        protected readonly IPrivateCancellationToken CancellationToken;
        /// <summary>
        /// Protected so derived pages can wait on the same initialization signal.
        /// </summary>
        protected readonly IMainApplicationInitializedSignalService MainApplicationInitializedSignalService;

        protected MainPageViewModelBase(
            IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
            IFactory<IMenuViewModel> menuViewModelFactory,
            IFactory<INotificationPanelViewModel> notificationPaneViewModelFactory,
            IFactory<IBalanceLineWithChatViewModel> balanceLineViewModelFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IFactory<IFullScreenProgressViewModel> fullScreenProgressViewModelFactory,
            IFactory<IBottomMenuViewModel> tabsViewModelFactory,
            ITutorialViewModelFactory tutorialViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _tabsViewModelFactory = tabsViewModelFactory;
            _tutorialViewModelFactory = tutorialViewModelFactory;
            MainApplicationInitializedSignalService = mainApplicationInitializedSignalService;
            _menuViewModelFactory = menuViewModelFactory;
            _notificationPaneViewModelFactory = notificationPaneViewModelFactory;
            _balanceLineViewModelFactory = balanceLineViewModelFactory;
            _fluidOnBoardingRibbonViewModelFactory = fluidOnBoardingRibbonViewModelFactory;
            _fullScreenProgressViewModelFactory = fullScreenProgressViewModelFactory;

            // Created before InitializeAsync runs, because that method passes this token's public
            // token to the wait.
            CancellationToken = privateCancellationTokenFactory.Create();

            // Not awaited: the constructor returns before the children exist, so bindings see null
            // child properties until the all-properties notification.
            InitializeAsync();
        }

        public IMenuViewModel MenuViewModel { get; private set; }

        public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; private set; }

        public INotificationPanelViewModel NotificationPanelViewModel { get; private set; }

        public IBalanceLineWithChatViewModel BalanceLineWithChatViewModel { get; private set; }

        public IFullScreenProgressViewModel FullScreenProgressViewModel { get; private set; }

        public IBottomMenuViewModel BottomMenuViewModel { get; private set; }

        public ITutorialViewModel TutorialViewModel { get; private set; }

        /// <summary>
        /// As async void, nothing awaits it; cancellation is handled here by returning early.
        /// </summary>
        private async void InitializeAsync()
        {
            try
            {
                await MainApplicationInitializedSignalService.Initialized.ContinueInBackgroundWhenCancelled(CancellationToken.PublicToken);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // The menu is the only child that gets an explicit Initialize call after creation.
            MenuViewModel = _menuViewModelFactory.Create();
            MenuViewModel.Initialize();
            FluidOnBoardingRibbonViewModel = _fluidOnBoardingRibbonViewModelFactory.Create();
            NotificationPanelViewModel = _notificationPaneViewModelFactory.Create();
            BalanceLineWithChatViewModel = _balanceLineViewModelFactory.Create();
            FullScreenProgressViewModel = _fullScreenProgressViewModelFactory.Create();
            BottomMenuViewModel = _tabsViewModelFactory.Create();
            TutorialViewModel = _tutorialViewModelFactory.Create();

            // The children are set through private setters without separate notifications, so this
            // one call tells bindings that every property changed.
            this.RaiseAllPropertiesChanged();
        }

        public virtual void Dispose()
        {
            // Cancels first, so an initialization wait still pending stops before the children are
            // disposed.
            CancellationToken.Cancel();

            // The null-conditional calls cover disposal before initialization finished, when the
            // children are still null.
            MenuViewModel?.Dispose();
            FluidOnBoardingRibbonViewModel?.Dispose();
            NotificationPanelViewModel?.Dispose();
            BalanceLineWithChatViewModel?.Dispose();
            FullScreenProgressViewModel?.Dispose();
            BottomMenuViewModel?.Dispose();
            TutorialViewModel?.Dispose();
        }
    }
}
