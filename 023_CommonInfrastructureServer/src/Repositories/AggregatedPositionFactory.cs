/*
 * Builds aggregated position objects for one symbol and trade side from an array of positions. The
 * factory is registered as a single instance and holds the six services every aggregated position
 * needs, so callers supply only the symbol, side and positions. Each Create call returns a new
 * AggregatedPosition, and all of them share the same service instances.
 */
using Core.Container.Attributes;
using Common.Domain;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.Repositories
{
	[Export(InstanceKind.Single, typeof(IAggregatedPositionFactory))]
	public class AggregatedPositionFactory : IAggregatedPositionFactory
	{
		private readonly IAggregatedPositionStateProvider _aggregatedPositionStateProvider;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IPositionRecalculationService _positionRecalculationService;
		private readonly IPositionRepository _positionRepository;
		private readonly IRepositoryItemsCollectionFactory _repositoryItemsCollectionFactory;
		private readonly ITrendDirectionCalculator _trendDirectionCalculator;

		public AggregatedPositionFactory(IPipsCalculationService pipsCalculationService, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
			ITrendDirectionCalculator trendDirectionCalculator, IAggregatedPositionStateProvider aggregatedPositionStateProvider,
			IPositionRepository positionRepository, IPositionRecalculationService positionRecalculationService)
		{
			_pipsCalculationService = pipsCalculationService;
			_repositoryItemsCollectionFactory = repositoryItemsCollectionFactory;
			_trendDirectionCalculator = trendDirectionCalculator;
			_aggregatedPositionStateProvider = aggregatedPositionStateProvider;
			_positionRepository = positionRepository;
			_positionRecalculationService = positionRecalculationService;
		}

		/// <summary>
		/// The arguments go straight to the AggregatedPosition constructor together with the stored
		/// services, with no checks in this method. The same array reference is handed on.
		/// </summary>
		public IAggregatedPosition Create(ISymbol symbolModel, TradeSide tradeSide, IPosition[] positions)
		{
			return new AggregatedPosition(symbolModel, tradeSide, _pipsCalculationService, _repositoryItemsCollectionFactory, _trendDirectionCalculator,
				positions, _aggregatedPositionStateProvider, _positionRepository, _positionRecalculationService);
		}
	}
}
