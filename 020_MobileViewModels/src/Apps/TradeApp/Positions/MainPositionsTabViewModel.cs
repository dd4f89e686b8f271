/*
 * A positions tab view model that lists positions and aggregated positions without narrowing them
 * by symbol, and starts order creation without a preset symbol. All behaviour comes from
 * PositionsTabViewModelBase; this class only fixes which filters and which order-parameters
 * factory the base receives, and passes every container-supplied dependency through. The Export
 * registers it per dependency under both the interface and the concrete type, so each resolution
 * yields a new instance.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;

using Core.Container;
using Core.Container.Attributes;

using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// View Interface represents callable screen.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(Mobile.ViewModels.Apps.TradeApp.Positions.IMainPositionsTabViewModel), typeof(Mobile.ViewModels.Apps.TradeApp.Positions.MainPositionsTabViewModel))]
    public class MainPositionsTabViewModel : PositionsTabViewModelBase, IMainPositionsTabViewModel
    {
        /// <summary>
        /// The first three base arguments are chosen here and not injected: AllItemsMatchFilter
        /// instances for the plain and aggregated position lists, and a
        /// NotSpecifiedSymbolMarketOrderParametersFactory for the create-order action. Every other
        /// argument is forwarded unchanged, and because the base call is positional, any change to
        /// the base constructor's parameter list must be mirrored in this argument list.
        /// </summary>
        public MainPositionsTabViewModel(
                IPositionRepository positionRepository,
                IAggregatedPositionRepository aggregatedPositionRepository,
                IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
                IFactory<IAggregatedPosition, IAggregatedPositionViewModel> aggregatedPositionsViewModelFactory,
                IFactory<Common.Domain.Repositories.ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
                Common.ViewModels.Collections.IViewModelCollectionFactory viewModelCollectionFactory,
                IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                IMobileAggregatedPositionModeService mobileAggregatedPositionModeService,

                IFactory<IMainPositionsTabViewModelToolbarItemsProvider> positionsTabViewModelToolbarItemsProviderFactory,
                ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,

                IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,

                IFactory<IRepositoryItemsFilter<IPosition>, INavigateToExtendedCloseFilteredPositionsCommand> navigateToClosePositionsCommandFactory)

            : base(new AllItemsMatchFilter<IPosition>(),
                new AllItemsMatchFilter<IAggregatedPosition>(),
                new NotSpecifiedSymbolMarketOrderParametersFactory(),
                positionRepository,
                aggregatedPositionRepository,
                positionsViewModelFactory,
                aggregatedPositionsViewModelFactory,
                loadingStatusViewModelFactory,
                viewModelCollectionFactory,
                filteredRepositoryItemsCollectionFactory,
                mobileAggregatedPositionModeService,
                positionsTabViewModelToolbarItemsProviderFactory,
                createOrderActionButtonCommandFactory,
                expandableCollectionAdapterFactory,
                navigateToClosePositionsCommandFactory)
        {
        }
    }
}
