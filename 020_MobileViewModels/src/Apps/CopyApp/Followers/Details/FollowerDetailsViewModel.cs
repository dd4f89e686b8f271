/*
 * Backs the detail screen of one copy-trading follower. It loads a follower context by id and,
 * when the strategy provider is not disabled, a strategy provider context, then builds a tabbed
 * page whose only mapped tab is the performance tab. InitializeAsync must run first: it stores the
 * contexts, subscribes to the follower's change events, sends an analytic event and adds tabs.
 * Each follower change rebuilds the default action button and the action menu from a new
 * menu-items provider, choosing the main action by follower status and removing it from the menu.
 * Title, button title and button visibility are calculated fields that read the stored context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main.ActionButton;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;
using Common.ViewModels.Threading;
using Common.Domain.Analytic;
using Core.Framework.Extension.Connection;

using StrategyProvider = Mobile.Domain.Copy.StrategyProviders.IStrategyProvider;
using StrategyProviderStatus = Mobile.Domain.Copy.StrategyProviders.StrategyProviderStatus;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
using TabKindToViewModelTypeDictionary = System.Collections.Generic.Dictionary<
    Mobile.ViewModels.Apps.CopyApp.Followers.Details.FollowerDetailsTabKind, System.Type>;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    /// <summary>
    /// PerDependency export, so each resolution creates a separate instance that owns the contexts
    /// and providers it later creates and disposes.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", 
        typeof(IFollowerDetailsViewModel), typeof(FollowerDetailsViewModel))]
    public class FollowerDetailsViewModel :
        TabbedPageViewModel<FollowerDetailsViewModelParameters, FollowerDetailsTabKind>,
        IFollowerDetailsViewModel
    {
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Builds the menu-items provider for a follower at a menu location; a new provider is
        /// created on every rebuild and the previous one is disposed first.
        /// </summary>
        private readonly IFactory<Domain.Copy.Followers.IFollower, ActionMenuLocation,
            IFollowerActionMenuItemsProvider> _followerActionMenuItemsProviderFactory;
        private readonly IFollowerContextFactory _followerContextFactory;
        /// <summary>
        /// Receives the strategy provider context, which stays null when the provider is disabled.
        /// </summary>
        private readonly IFactory<IFollowerContext, IStrategyProviderContext, 
            IFollowerDetailsTabsProvider> _followerDetailsTabsProviderFactory;
        private readonly IFollowerEquityProvider _followerEquityProvider;
        private readonly ICalculatedField<bool> _isStopOrRestartCopyingButtonVisibleField;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _stopOrRestartCopyingButtonTitleField;
        private readonly IStrategyProviderContextFactory _strategyProviderContextFactory;
        private readonly ICalculatedField<string> _titleField;

        /// <summary>
        /// Owned by this view model: replaced on each rebuild and disposed together with the
        /// follower context.
        /// </summary>
        private IFollowerActionMenuItemsProvider _followerActionMenuItemsProvider;
        /// <summary>
        /// Null until InitializeAsync finds the follower, and null again after disposal; the
        /// calculated fields check for that null.
        /// </summary>
        private IFollowerContext _followerContext;
        private IFollowerDetailsTabsProvider _followerDetailsTabsProvider;
        private bool _isGrayedBackgroundVisible;
        /// <summary>
        /// The menu item promoted to the default action button; null for the Stopping and Error
        /// statuses.
        /// </summary>
        private IActionMenuItemViewModel _mainActionViewModel;
        /// <summary>
        /// Created only when the provider is not disabled, so it can be null while the follower
        /// context is set.
        /// </summary>
        private IStrategyProviderContext _strategyProviderContext;

        public FollowerDetailsViewModel(
            IFollowerContextFactory followerContextFactory,
            IStrategyProviderContextFactory strategyProviderContextFactory,
            IFactory<Domain.Copy.Followers.IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
            IFactory<IFollowerContext, IStrategyProviderContext, IFollowerDetailsTabsProvider> followerDetailsTabsProviderFactory,
            IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            INavigationService navigationService,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource, IAnalyticService analyticService,
            IScreenAnalyticService screenAnalyticService, IFollowerEquityProvider followerEquityProvider) :
            base(mainThreadDispatcher, privateCancellationTokenFactory,
                fluidOnBoardingRibbonViewModelFactory,
                tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _followerContextFactory = followerContextFactory;
            _strategyProviderContextFactory = strategyProviderContextFactory;
            _followerActionMenuItemsProviderFactory = followerActionMenuItemsProviderFactory;
            _followerDetailsTabsProviderFactory = followerDetailsTabsProviderFactory;
            _navigationService = navigationService;
            _analyticService = analyticService;
            _followerEquityProvider = followerEquityProvider;

            // Gives an empty title until the context exists; InitializeAsync refreshes it once the
            // context is stored.
            _titleField = this.CreateCalculatedField(nameof(Title), () => _followerContext?.Follower.GetStrategyProviderName() ?? "");
            _stopOrRestartCopyingButtonTitleField = this.CreateCalculatedField(nameof(DefaultActionButtonTitle),
                CalculateDefaultActionButtonTitle);
            _isStopOrRestartCopyingButtonVisibleField =
                this.CreateCalculatedField(nameof(DefaultActionButtonVisible), CalculateDefaultActionButtonVisible);
        }
        public string DefaultActionButtonTitle => _stopOrRestartCopyingButtonTitleField.Value;
        public IMobileCommand DefaultActionButtonCommand { get; private set; }

        /// <summary>
        /// Starts as an empty array so bindings see no items before the first rebuild.
        /// </summary>
        public IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; private set; } =
            new IActionMenuItemViewModel[0];

        public bool DefaultActionButtonVisible => _isStopOrRestartCopyingButtonVisibleField.Value;

        public bool IsGrayedBackgroundVisible
        {
            get => _isGrayedBackgroundVisible;
            set => SetProperty(ref _isGrayedBackgroundVisible, value);
        }

        public override string Title => _titleField.Value;

        /// <summary>
        /// Only the Performance tab kind is mapped, which matches the desired tab set by the
        /// parameters' Create.
        /// </summary>
        protected override Dictionary<FollowerDetailsTabKind, Type> TabKindToViewModelTypeDictionary { get; } =
            new TabKindToViewModelTypeDictionary
            {
                { FollowerDetailsTabKind.Performance, typeof(IFollowerPerformanceTabViewModel) }
            };

        protected override async Task InitializeAsync(FollowerDetailsViewModelParameters parameters,
            IPublicCancellationToken cancellationToken)
        {
            // The base initialization completes before anything here creates or reads the
            // contexts.
            await base.InitializeAsync(parameters, cancellationToken);

            var followerContext = await _followerContextFactory.CreateAsync(parameters.FollowerId, cancellationToken);

            // An unknown follower id closes the screen and returns before any subscription, so no
            // menu, tabs or analytic event are produced.
            if (followerContext == null)
            {
                _navigationService.Close(this);
                return;
            }

            _followerContext = followerContext;
            // Both events rebuild the button and the menu; DisposesFollowerContext removes these
            // handlers before the context is disposed.
            followerContext.FollowerChanged += RecreateDefaultActionAndActionMenu;
            followerContext.FollowerOrStrategyUpdated += RecreateDefaultActionAndActionMenu;

            // A disabled provider gets no context. That null is later passed to the tabs provider,
            // and the performance tab then leaves out its provider details card.
            if (followerContext.Follower.StrategyProvider.Status != StrategyProviderStatus.Disabled)
                _strategyProviderContext =
                    await _strategyProviderContextFactory.CreateAsync(followerContext.Follower.StrategyProvider.Id,
                        cancellationToken);

            // Refreshed only now because the title lambda reads _followerContext, which was still
            // null when the field was created.
            _titleField.Refresh();
            // The menu is built before the analytic event and the tabs; all three read the context
            // stored just above.
            RecreateDefaultActionAndActionMenu();
            SendAnalyticEvent();
            AddTabs();
        }

        /// <summary>
        /// InitializeAsync does not await this method, so the equity lookup can finish after the
        /// tabs are added. An enabled provider sends its details and the follower's equity with the
        /// second argument false; a disabled provider sends only its id with true and every other
        /// value null.
        /// </summary>
        private async void SendAnalyticEvent()
        {
            var follower = _followerContext.NotNull().Follower;
            var provider = follower.StrategyProvider;
            
            if (provider.Status != StrategyProviderStatus.Disabled)
            {
                var providerDetails = provider.Details.NotNull();
                // Uses PublicCancellationToken.None, so this lookup is not tied to the token that
                // was passed to InitializeAsync.
                var equity = await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None);
                _analyticService.Track(new InvestmentStrategyOpenedEvent(
                    provider.Id,
                    false,
                    providerDetails.CreationUtcTime,
                    providerDetails.ProviderAllTimeTwroi,
                    providerDetails.Leverage,
                    providerDetails.DepositCurrency,
                    providerDetails.IsLive,
                    equity));
                
            }
            else
            {
                _analyticService.Track(new InvestmentStrategyOpenedEvent(
                    provider.Id,
                    true,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null));
            }
        }

        /// <summary>
        /// Runs at initialization and on every follower or strategy update. Example: with status
        /// Stopped, the single restart-copying item becomes the main action, its command drives the
        /// default button, its caption becomes the button title, and the menu lists the remaining
        /// items. With Stopping or Error, the button has no command and the menu keeps its items.
        /// </summary>
        private void RecreateDefaultActionAndActionMenu()
        {
            // Disposes the old provider before creating one for the current follower, so only one
            // provider is alive at a time.
            _followerActionMenuItemsProvider?.Dispose();
            _followerActionMenuItemsProvider =
                _followerActionMenuItemsProviderFactory.Create(_followerContext.NotNull().Follower,
                    ActionMenuLocation.FollowerDetailsScreen);

            var menuItems = _followerActionMenuItemsProvider.NotNull().MenuItems;

            switch (_followerContext.NotNull().Follower.FollowerStatus)
            {
                case FollowerStatus.Started:
                    // Single throws unless exactly one add-funds item is present, so a started
                    // follower's provider must offer exactly one.
                    _mainActionViewModel = menuItems.OfType<IAddFundsMenuItemViewModel>().Single();
                    DefaultActionButtonCommand = _mainActionViewModel.NotNull().Command;
                    break;
                case FollowerStatus.Stopped:
                    _mainActionViewModel = menuItems.OfType<IRestartCopyingMenuItemViewModel>().Single();
                    DefaultActionButtonCommand = _mainActionViewModel.NotNull().Command;
                    break;
                case FollowerStatus.Stopping:
                case FollowerStatus.Error:
                    _mainActionViewModel = null;
                    DefaultActionButtonCommand = null;
                    break;
                default:
                    // Any other status value throws instead of leaving a stale main action in
                    // place.
                    throw new ArgumentOutOfRangeException();
            }

            // Reference comparison drops only the promoted item; when the main action is null,
            // every non-null item stays.
            ActionMenuItems = menuItems.Where(m => m != _mainActionViewModel).ToArray();
            // Refreshed after the main action is set, because the title reads its caption.
            _stopOrRestartCopyingButtonTitleField.Refresh();
            _isStopOrRestartCopyingButtonVisibleField.Refresh();
            // These two are auto-properties with private setters, so their change notifications
            // are raised explicitly here.
            RaisePropertyChanged(nameof(DefaultActionButtonCommand));
            RaisePropertyChanged(nameof(ActionMenuItems));
        }

        /// <summary>
        /// Called once at the end of initialization; the provider receives the strategy provider
        /// context even when it is null.
        /// </summary>
        private void AddTabs()
        {
            _followerDetailsTabsProvider =
                _followerDetailsTabsProviderFactory.Create(_followerContext, _strategyProviderContext);

            AddTabs(_followerDetailsTabsProvider.NotNull().Tabs);
        }

        /// <summary>
        /// Started and Stopped use the main action's caption, and Stopping and Error use
        /// upper-cased localized strings. A missing context or an unlisted status gives an empty
        /// title.
        /// </summary>
        private string CalculateDefaultActionButtonTitle()
        {
            switch (_followerContext?.Follower.FollowerStatus)
            {
                case FollowerStatus.Started:
                    return _mainActionViewModel.NotNull().Caption;
                case FollowerStatus.Stopped:
                    return _mainActionViewModel.NotNull().Caption;
                case FollowerStatus.Stopping:
                    return MobileStrings.Stopping.ToUpper();
                case FollowerStatus.Error:
                    return MobileStrings.Error.ToUpper();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Depends only on the provider status, not on the follower status. For example, a stopped
        /// follower of an enabled provider shows the button, while a follower of a disabled
        /// provider does not.
        /// </summary>
        private bool CalculateDefaultActionButtonVisible()
        {
            if (_followerContext == null) return false;
            return _followerContext.Follower.StrategyProvider.Status != StrategyProviderStatus.Disabled;
        }

        /// <summary>
        /// Returns early when initialization never stored a context. Otherwise it removes the
        /// handlers before disposing the context, so later events cannot trigger a rebuild.
        /// </summary>
        private void DisposesFollowerContext()
        {
            if (_followerContext == null) return;
            _followerContext.FollowerChanged -= RecreateDefaultActionAndActionMenu;
            _followerContext.FollowerOrStrategyUpdated -= RecreateDefaultActionAndActionMenu;
            _followerContext.Dispose();
            _followerContext = null;
            _strategyProviderContext?.Dispose();
            _strategyProviderContext = null;
            _followerActionMenuItemsProvider?.Dispose();
            _followerActionMenuItemsProvider = null;
        }

        /// <summary>
        /// The tabs provider is disposed after the contexts and before the base class disposal.
        /// </summary>
        public override void Dispose()
        {
            DisposesFollowerContext();
            _followerDetailsTabsProvider?.Dispose();

            base.Dispose();
        }
    }
}
