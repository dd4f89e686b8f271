/*
 * A price alerts tab that lists every alert in the repository with no narrowing. It adds no
 * behaviour of its own and only fixes two choices for PriceAlertsTabViewModelBase. The first is a
 * filter that lets every CIdPriceAlert through. The second is a parameters factory for new alerts
 * whose symbol is not yet specified. The base class then receives the repository, dialogs,
 * navigation, commands, analytics and toolbar provider factory as they were injected.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    using Common.Domain.Analytic;
    using Common.Domain.CId.EmailAlerts;
    using Common.Domain.CId.EmailAlerts.PriceAlerts;
    using Common.Domain.Repositories;
    using Common.Domain.Repositories.Collections.Filtering;
    using Common.ViewModels.Collections;
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.ViewModels.Analytic;
    using Mobile.ViewModels.Apps.TradeApp.History;
    using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.Services.Dialogs;

    /// <summary>
    /// Exported per dependency, so each resolution builds a new tab; it resolves through both the
    /// interface and the concrete type.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMainPriceAlertsTabViewModel), typeof(MainPriceAlertsTabViewModel))]
    public class MainPriceAlertsTabViewModel : PriceAlertsTabViewModelBase, IMainPriceAlertsTabViewModel
    {
        /// <summary>
        /// The filter and the create-alert parameters factory are built here with new rather than
        /// injected, so the tab's filtering and symbol handling cannot be swapped through the
        /// container.
        /// </summary>
        public MainPriceAlertsTabViewModel(ICIdPriceAlertsRepository alertsRepository,
                                           IDialogService dialogService,
                                           IFactory<CIdPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
                                           IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
                                           IViewModelCollectionFactory viewModelCollectionFactory,
                                           IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                           INavigationService navigationService,
                                           IMobileRelayCommandFactory mobileRelayCommandFactory,
                                           IFactory<IMainHistoryTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory,
                                           IAnalyticService analyticService,
                                           IFactory<IMainPriceAlertsTabViewModelToolbarItemsProvider> mainPriceAlertsTabViewModelToolbarItemsProviderFactory) :
            base(new AllItemsMatchFilter<CIdPriceAlert>(),
                 new NotSpecifiedSymbolCreateNewAlertViewModelParametersFactory(),
                 alertsRepository,
                 dialogService,
                 priceAlertViewModelFactory,
                 loadingStatusViewModelFactory,
                 viewModelCollectionFactory,
                 filteredRepositoryItemsCollectionFactory,
                 navigationService,
                 mobileRelayCommandFactory,
                 analyticService,
                 mainPriceAlertsTabViewModelToolbarItemsProviderFactory)
        {
        }
    }
}
