/*
 * Drives the strategy provider details screen. On initialization it loads a context for the
 * provider id and closes itself if none comes back or the provider is deleted; otherwise it finds
 * the user's follower of that provider, sends a page-opened analytic event, builds the action menu
 * and adds the tabs. One start-or-restart command and its button title both branch on provider
 * status and follower status. Depending on those, the command opens the start copying screen,
 * opens the add funds screen, or restarts copying in place. The title, the button title, the menu
 * visibility and the command's can-execute state are refreshed together whenever the context, the
 * follower repository's readiness, the matched follower or a copying-started event signals a
 * change. Dispose unhooks these events, cancels the instance token and disposes the objects this
 * class created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Application.Ready;
using Common.Domain.Exceptions;
using Common.Domain.Extensions;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Tutorial;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderDetailsTabbedViewModel), typeof(StrategyProviderDetailsTabbedViewModel))]
    public class StrategyProviderDetailsTabbedViewModel
        : TabbedPageViewModel<StrategyProviderDetailsTabbedViewModelParameters, StrategyProviderDetailsTabKind>,
            IStrategyProviderDetailsTabbedViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICopyingManagementEventSource _copyingManagementEventSource;
        private readonly IFollowerRepository _followerRepository;
        /// <summary>
        /// Separate from the base class's token. It is cancelled in Dispose, so a restart-copying
        /// call still running is abandoned when the screen goes away.
        /// </summary>
        private readonly IPrivateCancellationToken _instanceCancellationToken;
        /// <summary>
        /// Calculated fields are recalculated only when Refresh is called, which happens in
        /// RefreshTitleAndButton.
        /// </summary>
        private readonly ICalculatedField<bool> _isActionMenuVisibleField;
        private readonly INavigationService _navigationService;
        private readonly IRestartCopyingService _restartCopyingService;
        private readonly IFactory<IStrategyProvider, IStartCopyingMenuItemViewModel> _startCopyingMenuItemViewModelFactory;
        private readonly IAsyncMobileRelayCommand _startOrRestartCopyingAsyncCommand;
        private readonly ICalculatedField<string> _startOrRestartCopyingButtonTitleField;
        private readonly IStrategyProviderContextFactory _strategyProviderContextFactory;
        private readonly IFactory<IStrategyProviderContext, IStrategyProviderDetailsTabsProvider> _strategyProviderDetailsTabsProviderFactory;
        private readonly ICalculatedField<string> _titleField;

        /// <summary>
        /// The user's follower for this provider. It is null when the repository is not ready or
        /// the user does not follow this provider. Its Updated event is hooked only while it is
        /// held here.
        /// </summary>
        private IFollower? _follower;
        private bool _isGrayedBackgroundVisible;
        /// <summary>
        /// Null before InitializeAsync succeeds and again after Dispose; every calculation checks
        /// for that.
        /// </summary>
        private IStrategyProviderContext? _strategyProviderContext;
        private IStrategyProviderDetailsTabsProvider? _strategyProviderDetailsTabsProvider;

        public StrategyProviderDetailsTabbedViewModel(
            IStrategyProviderContextFactory strategyProviderContextFactory,
            IFollowerRepository followerRepository,
            IRestartCopyingService restartCopyingService,
            IFactory<IStrategyProviderContext, IStrategyProviderDetailsTabsProvider> strategyProviderDetailsTabsProviderFactory,
            IFactory<IStrategyProvider, IStartCopyingMenuItemViewModel> startCopyingMenuItemViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            INavigationService navigationService,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
            IAnalyticService analyticService,
            ICopyingManagementEventSource copyingManagementEventSource,
            IScreenAnalyticService screenAnalyticService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _strategyProviderContextFactory = strategyProviderContextFactory;
            _restartCopyingService = restartCopyingService;
            _strategyProviderDetailsTabsProviderFactory = strategyProviderDetailsTabsProviderFactory;
            _startCopyingMenuItemViewModelFactory = startCopyingMenuItemViewModelFactory;
            _navigationService = navigationService;
            _analyticService = analyticService;
            _copyingManagementEventSource = copyingManagementEventSource;
            _instanceCancellationToken = privateCancellationTokenFactory.Create();
            _followerRepository = followerRepository;

            // Each field pairs a property name with its calculation method; the getters below only
            // read the cached value.
            _titleField = this.CreateCalculatedField(nameof(Title), CalculateTitle);
            _isActionMenuVisibleField = this.CreateCalculatedField(nameof(IsActionMenuVisible), CalculateIsActionMenuVisible);
            _startOrRestartCopyingButtonTitleField = this.CreateCalculatedField(
                nameof(StartOrRestartCopyingButtonTitle),
                CalculateStartOrRestartCopyingButtonTitle);

            // Can-execute depends on the context and on repository readiness, so
            // RaiseCanExecuteChanged is issued alongside every field refresh.
            _startOrRestartCopyingAsyncCommand = asyncMobileRelayCommandFactory.Create(
                ExecuteStartOrRestartCopying,
                CanExecuteStartOrRestartCopying);

            StartOrRestartCopyingCommand = _startOrRestartCopyingAsyncCommand;

            // Hooked in the constructor, before any context exists. The handlers cope with that:
            // UpdateInternalFollowerIfNeeded returns early and the calculations fall back to empty
            // or false values. Both handlers are unhooked in Dispose.
            _followerRepository.IsReadyChanged += OnFollowerRepositoryReadyChanged;
            _copyingManagementEventSource.CopyingStarted += OnCopyingStarted;
        }

        /// <summary>
        /// The Description entry does not guarantee a Description tab;
        /// StrategyProviderDetailsTabsProvider only creates it when the provider has description
        /// text.
        /// </summary>
        protected override Dictionary<StrategyProviderDetailsTabKind, Type> TabKindToViewModelTypeDictionary { get; } =
            new()
            {
                [StrategyProviderDetailsTabKind.Overview] = typeof(IStrategyProviderOverviewTabViewModel),
                [StrategyProviderDetailsTabKind.Description] = typeof(IStrategyProviderDescriptionTabViewModel)
            };

        public override string Title => _titleField.Value;

        public string StartOrRestartCopyingButtonTitle => _startOrRestartCopyingButtonTitleField.Value;

        public IMobileCommand StartOrRestartCopyingCommand { get; }

        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;

            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }

        public bool IsActionMenuVisible => _isActionMenuVisibleField.Value;

        /// <summary>
        /// Starts empty and is replaced by a one-item array in SetActionMenuItems; the items are
        /// disposed in Dispose.
        /// </summary>
        public IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; private set; } = Array.Empty<IActionMenuItemViewModel>();

        /// <summary>
        /// True only when the provider is Started and a follower exists whose status is Started or
        /// Stopped; a null follower or context fails the test.
        /// </summary>
        private bool CalculateIsActionMenuVisible()
            => _strategyProviderContext?.StrategyProvider.Status == StrategyProviderStatus.Started
               && _follower?.FollowerStatus is FollowerStatus.Started or FollowerStatus.Stopped;

        /// <summary>
        /// A copy started anywhere may have created a follower for this provider, so the follower
        /// is looked up again before refreshing.
        /// </summary>
        private void OnCopyingStarted(long followerId, decimal amount)
        {
            UpdateInternalFollowerIfNeeded();
            RefreshTitleAndButton();
        }

        protected override async Task InitializeAsync(
            StrategyProviderDetailsTabbedViewModelParameters parameters,
            Core.Framework.Extension.Cancellation.IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            _strategyProviderContext = await _strategyProviderContextFactory.CreateAsync(parameters.StrategyProviderId, cancellationToken);

            // Closing and returning here means no context events are hooked, no analytics are sent
            // and no tabs or menu items are created.
            if (_strategyProviderContext == null
                || _strategyProviderContext.StrategyProvider.Status == StrategyProviderStatus.Deleted)
            {
                _navigationService.Close(this);
                return;
            }

            _strategyProviderContext.StrategyProviderChanged += RefreshTitleAndButton;
            _strategyProviderContext.StrategyProviderUpdated += RefreshTitleAndButton;

            // The follower must be found before RefreshTitleAndButton so the button title and menu
            // visibility see it.
            UpdateInternalFollowerIfNeeded();
            RefreshTitleAndButton();
            SendAnalytics();
            SetActionMenuItems();
            AddTabs();
        }

        private void SetActionMenuItems()
        {
            // Runs only after the null and deleted checks in InitializeAsync, so the context is
            // set here; the menu always holds exactly one start-copying item.
            ActionMenuItems = _startCopyingMenuItemViewModelFactory.Create(_strategyProviderContext.StrategyProvider).AsArray();
            RaisePropertyChanged(nameof(ActionMenuItems));
        }

        private void SendAnalytics()
        {
            if (_strategyProviderContext == null)
            {
                return;
            }
            
            var strategyProvider = _strategyProviderContext.StrategyProvider;

            var details = strategyProvider.Details;

            // Without details there is nothing to report, so no event is tracked.
            if (details == null)
            {
                return;
            }

            _analyticService.Track(
                new StrategyPageOpenedEvent(
                    strategyProvider.Id,
                    details.CreationUtcTime,
                    details.ProviderAllTimeTwroi,
                    details.Leverage,
                    details.DepositCurrency,
                    details.IsLive));
        }

        /// <summary>
        /// With a Started follower it opens add funds, and with a Stopped follower it restarts in
        /// place. With no follower, or a follower in any other status, it opens the start copying
        /// screen. This matches the button titles from CalculateStartOrRestartCopyingButtonTitle
        /// for a Started provider.
        /// </summary>
        private async Task ExecuteStartOrRestartCopying()
        {
            if (_follower is not null)
            {
                if (_follower.FollowerStatus == FollowerStatus.Started)
                {
                    NavigateToAddFundsScreen();
                    return;
                }

                if (_follower.FollowerStatus == FollowerStatus.Stopped)
                {
                    await RestartCopyingAsync();
                    return;
                }
            }

            NavigateToStartCopyingScreen();
        }

        /// <summary>
        /// Uses the instance token so Dispose cancels it; NotNull is satisfied because
        /// ExecuteStartOrRestartCopying only calls this after checking the follower.
        /// </summary>
        private Task RestartCopyingAsync()
            => _restartCopyingService.RestartCopyingAsync(
                _follower.NotNull(),
                _instanceCancellationToken.PublicToken).HandleCancellation();

        private void NavigateToStartCopyingScreen()
            => _navigationService.Push(
                typeof(StartCopyingViewModel),
                StartCopyingViewModelParameters.CreateFrom(_strategyProviderContext.NotNull().StrategyProvider));

        /// <summary>
        /// Passes the current follower and marks this screen as the place the action came from.
        /// </summary>
        private void NavigateToAddFundsScreen()
            => _navigationService.Push(
                typeof(AddFundsViewModel),
                new AddFundsViewModelParameter
                {
                    Follower = _follower,
                    ActionMenuLocation = ActionMenuLocation.StrategyProviderDetails
                });

        /// <summary>
        /// Enabled only for a Started provider once the follower repository is ready; a null
        /// context fails the property pattern.
        /// </summary>
        private bool CanExecuteStartOrRestartCopying()
            => _strategyProviderContext is
               {
                   StrategyProvider:
                   {
                       Status: StrategyProviderStatus.Started
                   }
               }
               && _followerRepository.IsReady;

        private void OnFollowerRepositoryReadyChanged()
        {
            UpdateInternalFollowerIfNeeded();
            RefreshTitleAndButton();
        }

        /// <summary>
        /// Shared handler for context, follower, repository and copying events; it re-reads state
        /// only and never looks up the follower itself.
        /// </summary>
        private void RefreshTitleAndButton()
        {
            _startOrRestartCopyingAsyncCommand.RaiseCanExecuteChanged();
            _startOrRestartCopyingButtonTitleField.Refresh();
            _isActionMenuVisibleField.Refresh();
            _titleField.Refresh();
        }

        /// <summary>
        /// Always drops the held follower and its Updated handler first, so repeated calls never
        /// stack subscriptions. If the context is missing or the repository is not ready, _follower
        /// stays null. Otherwise the first follower whose provider id matches is taken and hooked.
        /// </summary>
        private void UpdateInternalFollowerIfNeeded()
        {
            UnsubscribeFromFollowerEvents();

            if (_strategyProviderContext is null)
            {
                return;
            }

            if (_followerRepository.IsNotReady())
            {
                return;
            }

            _follower = _followerRepository.Followers
                .FirstOrDefault(f => f.StrategyProvider.Id == _strategyProviderContext.StrategyProvider.Id);

            if (_follower is not null)
            {
                _follower.Updated += RefreshTitleAndButton;
            }
        }

        private void AddTabs()
        {
            // Kept in a field so Dispose can dispose the tabs this provider registered.
            _strategyProviderDetailsTabsProvider = _strategyProviderDetailsTabsProviderFactory.Create(_strategyProviderContext.NotNull());

            AddTabs(_strategyProviderDetailsTabsProvider.NotNull().Tabs);
        }

        /// <summary>
        /// For a Started provider the title follows the follower: none gives StartCopying, Started
        /// gives AddFunds, and Stopped gives RestartCopying. A Stopped or Deleted provider shows
        /// its status text instead. All titles are upper-cased, and any other status yields an
        /// empty string.
        /// </summary>
        private string CalculateStartOrRestartCopyingButtonTitle()
        {
            if (_strategyProviderContext == null)
            {
                return string.Empty;
            }

            switch (_strategyProviderContext.StrategyProvider.Status)
            {
                case StrategyProviderStatus.Started:
                    if (_follower is null)
                    {
                        return MobileStrings.StartCopying.ToUpper();
                    }
                    
                    // A follower in a status other than Started or Stopped falls back to the
                    // start-copying title.
                    return _follower.FollowerStatus switch
                    {
                        FollowerStatus.Started => MobileStrings.AddFunds.ToUpper(),
                        FollowerStatus.Stopped => MobileStrings.RestartCopying.ToUpper(),
                        _ => MobileStrings.StartCopying.ToUpper()
                    };

                case StrategyProviderStatus.Stopped:
                    return MobileStrings.Stopped.ToUpper();

                case StrategyProviderStatus.Deleted:
                    return MobileStrings.RemovedByProvider.ToUpper();

                default:
                    return string.Empty;
            }
        }

        private string CalculateTitle() => _strategyProviderContext?.StrategyProvider.Name ?? string.Empty;

        private void UnsubscribeFromFollowerEvents()
        {
            if (_follower == null)
            {
                return;
            }

            _follower.Updated -= RefreshTitleAndButton;
            _follower = null;
        }

        /// <summary>
        /// Unhooks both handlers before disposing and then clears the field, so later calculations
        /// see no context.
        /// </summary>
        private void DisposesStrategyProviderContext()
        {
            if (_strategyProviderContext == null)
            {
                return;
            }

            _strategyProviderContext.StrategyProviderChanged -= RefreshTitleAndButton;
            _strategyProviderContext.StrategyProviderUpdated -= RefreshTitleAndButton;
            _strategyProviderContext.Dispose();
            _strategyProviderContext = null;
        }

        /// <summary>
        /// Events are unhooked first so no handler runs on a half-disposed instance; cancelling the
        /// token stops an in-flight restart.
        /// </summary>
        public override void Dispose()
        {
            _followerRepository.IsReadyChanged -= OnFollowerRepositoryReadyChanged;
            _copyingManagementEventSource.CopyingStarted -= OnCopyingStarted;

            DisposesStrategyProviderContext();
            UnsubscribeFromFollowerEvents();

            _instanceCancellationToken.Cancel();
            _strategyProviderDetailsTabsProvider?.Dispose();
            StartOrRestartCopyingCommand.Dispose();
            ActionMenuItems.DisposeAll();

            base.Dispose();
        }
    }
}
