/*
 * Caches whether a symbol's market is open now as a bool value source, computed through the
 * obsolete trading sessions calculator. An update of the symbol always invalidates the cached
 * value. Each clock second invalidates it only when a fresh calculation differs from the cached
 * Value. Dispose removes both listeners before the base disposal.
 */
using Common.Domain.Listeners;
using Common.Domain.Symbols;
using Common.Domain.Time;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols
{
	public class SymbolTradingSessionsValueSource : ValueSourcePerDependency<bool>, ISecondPassedEventListener, IUpdatedEventListener
	{
		private readonly IActiveStateClockService _clockService;
		private readonly ISymbol _symbol;
		private readonly IObsoleteTradingSessionsCalculator _obsoleteTradingSessionsCalculator;

		public SymbolTradingSessionsValueSource(
			ISymbol symbol,
			IObsoleteTradingSessionsCalculator obsoleteTradingSessionsCalculator,
			IActiveStateClockService clockService)
		{
			_symbol = symbol;
			_symbol.UpdatedEvent.AddListener(this, true);
			_obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
			_clockService = clockService;
			_clockService.SecondPassedEvent.AddListener(this, true);
		}

		public void OnSecondPassed()
		{
			// Every tick runs the calculation once to compare it, and a change triggers
			// Invalidate.
			if (Value != CalculateValue())
			{
				Invalidate();
			}
		}

		public void OnUpdated()
		{
			Invalidate();
		}

		protected override bool CalculateValue()
		{
			return _obsoleteTradingSessionsCalculator.IsMarketOpenNow(_symbol);
		}

		public override void Dispose()
		{
			_clockService.SecondPassedEvent.RemoveListener(this);
			_symbol.UpdatedEvent.RemoveListener(this);
			base.Dispose();
		}
	}
}
