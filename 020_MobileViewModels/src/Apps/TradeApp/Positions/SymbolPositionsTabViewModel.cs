/*
 * Positions tab limited to the symbol in the current symbol context. The base receives filters for
 * plain and aggregated positions and a market-order parameters factory, all built from the same
 * context. The filters compare symbol names with the context value each time they run, so on a
 * symbol change it is enough to refresh both filtered collections. The tab also lists the tutorial
 * steps it supports.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Tutorial;
using Mobile.ViewModels.ValueSources;
using Common.Domain.Extensions;
using Common.Domain.Trading.Positions.Aggregation;
using Common.ViewModels.Extensions;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Collections;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolPositionsTabViewModel), typeof(SymbolPositionsTabViewModel))]
    public class SymbolPositionsTabViewModel : PositionsTabViewModelBase, ISymbolPositionsTabViewModel
    {
        private readonly ISymbolContext _symbolContext;

        public IEnumerable<TutorialStep> SupportedSteps { get; }

        /// <summary>
        /// Both filters close over symbolContext instead of over its current value. For example, if
        /// the context moves from one symbol to another, the same filter objects select the new
        /// symbol's positions once Refresh runs. The order factory also reads that context.
        /// </summary>
        [SuppressMessage("ReSharper", "TooManyDependencies")]
        [SuppressMessage("ReSharper", "TooManyArguments")]
        public SymbolPositionsTabViewModel(
            ISymbolContext symbolContext,
            IPositionRepository positionRepository,
            IAggregatedPositionRepository aggregatedPositionRepository,
            IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
            IFactory<IAggregatedPosition, IAggregatedPositionViewModel> aggregatedPositionsViewModelFactory,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService,
            IFactory<ISymbolPositionsTabViewModelToolbarItemsProvider> positionsTabViewModelToolbarItemsProviderFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFactory<IRepositoryItemsFilter<IPosition>, INavigateToExtendedCloseFilteredPositionsCommand> navigateToClosePositionsCommandFactory) :
            base(new RepositoryItemsRelayFilter<IPosition>(p => p.Symbol.Name == symbolContext.Value.Name),
                new RepositoryItemsRelayFilter<IAggregatedPosition>(p => p.Symbol.Name == symbolContext.Value.Name),
                new CreateMarketOrderParametersFromSymbolContextFactory(symbolContext),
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
            _symbolContext = symbolContext;
            // The tutorial steps that point at the open position in this tab.
            SupportedSteps = new[]
            {
                TutorialStep.PositionIsNowOpen, TutorialStep.NetProfitLossColumn, TutorialStep.RealizeProfitOrLoss,
                TutorialStep.PositionBecomesProfitable, TutorialStep.WaitForProfit, TutorialStep.LetsRealizeProfit,
                TutorialStep.RealizeOurLoss, TutorialStep.TapXToClosePosition, TutorialStep.ClosingPosition
            };
            // Without this handler, the filters would only see the new symbol the next time the
            // collections refresh for another reason.
            _symbolContext.ValueChanged += SymbolContextOnValueChanged;
        }

        /// <summary>
        /// Both lists are refreshed, so the plain and the aggregated views move to the new symbol
        /// together.
        /// </summary>
        private void SymbolContextOnValueChanged()
        {
            FilteredPositions.Refresh();
            FilteredAggregatedPositions.Refresh();
        }

        /// <summary>
        /// The handler is removed before the base is disposed, because it refreshes collections
        /// that the base owns.
        /// </summary>
        public override void Dispose()
        {
            _symbolContext.ValueChanged -= SymbolContextOnValueChanged;
            base.Dispose();
        }
    }
}
