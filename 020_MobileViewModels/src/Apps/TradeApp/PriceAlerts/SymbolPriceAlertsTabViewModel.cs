/*
 * Builds a price alerts tab whose list keeps only alerts whose SymbolName equals the name of the
 * symbol context's current value. It also passes the base a new-alert parameters factory built
 * from the same context. The predicate reads symbolContext.Value on every evaluation, so it always
 * compares against the current symbol, not the one present at construction. Because a symbol
 * switch does not re-run the filter by itself, the constructor subscribes to ValueChanged and
 * Dispose removes that subscription before the base class tears down.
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
    using Mobile.Domain.Context;
    using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.ParametersFactory;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.Services.Dialogs;

    /// <summary>
    /// Price alerts tab limited to the symbol in the symbol context; new alerts are prefilled with
    /// that symbol.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISymbolPriceAlertsTabViewModel), typeof(SymbolPriceAlertsTabViewModel))]
    public class SymbolPriceAlertsTabViewModel : PriceAlertsTabViewModelBase, ISymbolPriceAlertsTabViewModel
    {
        /// <summary>
        /// Held only so Dispose can unsubscribe; the filter lambda captures the constructor
        /// parameter directly.
        /// </summary>
        private readonly ISymbolContext _symbolContext;

        /// <summary>
        /// All dependencies except the symbol context go to the base unchanged. The base also
        /// receives two objects made here: the relay filter and the parameters factory. For
        /// example, with the context on symbol A, an alert on A is kept and an alert on B is
        /// hidden.
        /// </summary>
        public SymbolPriceAlertsTabViewModel(ISymbolContext symbolContext,
                                             ICIdPriceAlertsRepository alertsRepository,
                                             IDialogService dialogService,
                                             IFactory<CIdPriceAlert, IPriceAlertViewModel> priceAlertViewModelFactory,
                                             IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
                                             IViewModelCollectionFactory viewModelCollectionFactory,
                                             IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                             INavigationService navigationService,
                                             IMobileRelayCommandFactory mobileRelayCommandFactory,
                                             IAnalyticService analyticService,
                                             IFactory<ISymbolPriceAlertsTabViewModelToolbarItemsProvider> symbolPriceAlertsTabViewModelToolbarItemsProviderFactory) :
            base(new RepositoryItemsRelayFilter<CIdPriceAlert>(a => a.SymbolName == symbolContext.Value.Name),
                 new NewAlertViewModelParametersFromSymbolContextFactory(symbolContext),
                 alertsRepository,
                 dialogService,
                 priceAlertViewModelFactory,
                 loadingStatusViewModelFactory,
                 viewModelCollectionFactory,
                 filteredRepositoryItemsCollectionFactory,
                 navigationService,
                 mobileRelayCommandFactory,
                 analyticService,
                 symbolPriceAlertsTabViewModelToolbarItemsProviderFactory)
        {
            _symbolContext = symbolContext;
            // The context keeps a reference to this handler until Dispose removes it, so every
            // per-dependency instance holds its own subscription.
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
        }

        /// <summary>
        /// The filter does not rerun on its own when the symbol changes; Refresh rebuilds the set.
        /// </summary>
        private void SymbolContextOnValueChanged()
        {
            FilteredAlerts.Refresh();
        }

        public override void Dispose()
        {
            // Removing the handler first stops later symbol changes from calling
            // FilteredAlerts.Refresh once the base has been disposed.
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
            base.Dispose();
        }
    }
}
