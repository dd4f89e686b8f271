/*
 * Tabbed page view model for the copy app. Constructing it marks copy as active and builds a
 * command that pushes the help screen, but it creates no tabs. Tabs appear only in
 * InitializeAsync: after the base initialization, the desired start tab is selected, a tabs
 * provider is created and its tabs are added. HandleBackPressed leaves for the trade app from the
 * strategy-provider tab and otherwise returns to that tab. Dispose clears the active flag and
 * releases the tabs provider only if initialization ran. It then disposes the help command and the
 * base.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using Mobile.ViewModels.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Tabs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(CopyAppViewModel))]
    public class CopyAppViewModel : TabbedPageViewModel<CopyAppTabKind>, ICopyAppViewModel
    {
        private readonly Core.Container.IFactory<ICopyAppTabsProvider> _copyAppTabsProviderFactory;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly ICopyActiveStatusChanger _copyActiveStatusChanger;
        /// <summary>
        /// Null until AddTabs runs during initialization, and set at most once per initialization.
        /// </summary>
        private ICopyAppTabsProvider _tabProvider;

        public CopyAppViewModel(Core.Container.IFactory<ICopyAppTabsProvider> copyAppTabsProviderFactory, IMainThreadDispatcher mainThreadDispatcher,
                                IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                Core.Container.IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
                                ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
                                IMultiAppNavigationService multiAppNavigationService, IScreenAnalyticService screenAnalyticService,
                                INavigationCommandFactory navigationCommandFactory,
                                INavigationService navigationService, ICopyActiveStatusChanger copyActiveStatusChanger)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory,
                   tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _copyAppTabsProviderFactory = copyAppTabsProviderFactory;
            _multiAppNavigationService = multiAppNavigationService;
            _copyActiveStatusChanger = copyActiveStatusChanger;
            // Raised here and lowered in Dispose, so the flag stays true for exactly the lifetime
            // of this view model.
            _copyActiveStatusChanger.IsActive = true;

            // Pushes the help view model by type. The command is disposed in Dispose.
            ShowHelpCommand = navigationCommandFactory.Create(() => { navigationService.Push(typeof(CopyHelpViewModel)); });
        }

        /// <inheritdoc />
        public override string Title => "cTrader Copy";
        public INavigationCommand ShowHelpCommand { get; }

        /// <inheritdoc />
        public void HandleBackPressed()
        {
            // The filtered strategy providers tab is the one mapped to
            // CopyAppTabKind.StrategyProvider. Pressing back there leaves the app: it navigates to
            // the trade app with no parameter and a cancellation token that never cancels.
            if (SelectedTabViewModel is IFilteredStrategyProvidersTabViewModel)
            {
                _multiAppNavigationService.NavigateTo(Mobile.Domain.Services.App.AppKind.Trade, null, Core.Framework.Extension.Cancellation.PublicCancellationToken.None);
            }
            else
            {
                // From any other tab, back returns to the strategy-provider tab instead of leaving
                // the app.
                SetSelectedTab(CopyAppTabKind.StrategyProvider);
            }
        }

        /// <inheritdoc />
        protected override async Task InitializeAsync(TabbedViewModelInitParameters<CopyAppTabKind> parameters,
                                                      IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // Runs after the base initialization has completed, so tabs are only added to an
            // initialized base.
            AddTabs(parameters.DesiredTabKind);
        }

        /// <summary>
        /// Private overload that takes a tab kind; the tab array overload on the base does the
        /// actual adding. A null desired kind falls back to the strategy-provider tab.
        /// </summary>
        private void AddTabs(CopyAppTabKind? desiredStartTab)
        {
            // The selection is set before the tabs exist. For example, a null DesiredTabKind
            // selects StrategyProvider and a Follower kind selects Follower.
            SetSelectedTab(desiredStartTab ?? CopyAppTabKind.StrategyProvider);

            // Each initialization creates a new provider, and its constructor registers the tabs
            // with the active-tab registry.
            _tabProvider = _copyAppTabsProviderFactory.Create();
            base.AddTabs(_tabProvider.Tabs);
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            _copyActiveStatusChanger.IsActive = false;
            // If initialization never ran there is no provider. The null-conditional call also
            // covers initialization that failed before the provider was assigned.
            if (IsInitialized)
            {
                _tabProvider?.Dispose();
            }

            // The help command is created in the constructor, so it is disposed whether or not
            // initialization ran.
            ShowHelpCommand.Dispose();
            base.Dispose();
        }

        /// <inheritdoc />
        protected override Dictionary<CopyAppTabKind, Type> TabKindToViewModelTypeDictionary { get; } = new Dictionary
                                                                                                        <CopyAppTabKind, Type>
                                                                                                        {
                                                                                                            {
                                                                                                                CopyAppTabKind.StrategyProvider, typeof(IFilteredStrategyProvidersTabViewModel)
                                                                                                            },
                                                                                                            {
                                                                                                                CopyAppTabKind.Follower,
                                                                                                                typeof(IFollowersTabViewModel)
                                                                                                            },
                                                                                                            {
                                                                                                                CopyAppTabKind.FavoriteStrategyProviders,
                                                                                                                typeof(IFavoriteStrategyProvidersTabViewModel)
                                                                                                            }
                                                                                                        };
    }
}
