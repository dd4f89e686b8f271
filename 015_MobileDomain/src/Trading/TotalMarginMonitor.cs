/*
 * Computes margin from the position repository, for all positions or for one symbol and side, by
 * passing those positions and the provider's current strategy to the margin calculation service.
 * It raises MarginChanged when the strategy provider updates, when the position collection changes
 * or when a position-updated event arrives. It carries no figures in the event, so listeners have
 * to query again for new values. The constructor, the queries and Dispose assert that they run on
 * the main thread, and Dispose detaches all three subscriptions.
 */
namespace Mobile.Domain.Trading
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Common.Domain;
	using Common.Domain.Application.Events.Simple;
	using Common.Domain.Trade.Calculations;
	using Common.Domain.Trading.Positions;

	using Core.Container.Attributes;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Threading.Asserts;

	[Export(InstanceKind.Single, typeof(IMarginMonitor))]
	public class TotalMarginMonitor : IMarginMonitor, IDisposable
	{
		private readonly IMarginCalculationService _marginCalculationService;
		private readonly IMarginCalculationStrategyProvider _marginCalculationStrategyProvider;
		private readonly IPositionRepository _positionRepository;
		/// <summary>
		/// Kept in a field so that Dispose can remove the same listener instance that was added.
		/// </summary>
		private readonly SimpleEventListener<PositionUpdatedArgs> _positionUpdatedEventListener;

		public TotalMarginMonitor(IMarginCalculationService marginCalculationService, IPositionRepository positionRepository, IMarginCalculationStrategyProvider marginCalculationStrategyProvider)
		{
			ThreadAssert.IsMain();

			_marginCalculationService = marginCalculationService;
			_positionRepository = positionRepository;
			_marginCalculationStrategyProvider = marginCalculationStrategyProvider;
			_marginCalculationStrategyProvider.Updated += RaiseMarginChanged;
			_positionRepository.Positions.Changed += RaiseMarginChanged;

			_positionUpdatedEventListener = new SimpleEventListener<PositionUpdatedArgs>(OnPositionUpdated);
			_positionRepository.PositionUpdatedEvent.AddListener(_positionUpdatedEventListener, true);
		}

		public event Action MarginChanged;

		public decimal GetTotalMargin()
		{
			ThreadAssert.IsMain();

			var positions = _positionRepository.Positions;

			return CalculateMargin(positions);
		}

		public decimal GetMargin(string symbolName, TradeSide tradeSide)
		{
			ThreadAssert.IsMain();

			// After filtering, only one side is present, so the strategy is never used here and
			// the result is that side's summed margin, rounded.
			var positions = _positionRepository.Positions.Where(info => info.SymbolName == symbolName && info.TradeSide == tradeSide);

			return CalculateMargin(positions);
		}

		private decimal CalculateMargin(IEnumerable<IMarginInfo> margins)
		{
			// The strategy is read on every call, so a provider update takes effect at the next
			// query.
			return _marginCalculationService.CalculateMargin(margins, _marginCalculationStrategyProvider.Strategy);
		}

		private void OnPositionUpdated(PositionUpdatedArgs args)
		{
			RaiseMarginChanged();
		}

		private void RaiseMarginChanged()
		{
			MarginChanged.Raise();
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();

			_marginCalculationStrategyProvider.Updated -= RaiseMarginChanged;
			_positionRepository.Positions.Changed -= RaiseMarginChanged;
			_positionRepository.PositionUpdatedEvent.RemoveListener(_positionUpdatedEventListener);
		}
	}
}
