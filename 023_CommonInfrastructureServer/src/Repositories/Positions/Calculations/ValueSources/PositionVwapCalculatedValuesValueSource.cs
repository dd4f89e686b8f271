/*
 * Computes a position's close price, trend direction and profit in pips from a VWAP quote with
 * spot fallback, sized to the position and taken from the side of the book that would close it. It
 * keeps one VWAP value source. Whenever the position reports an update, that source is recreated,
 * because the size and side may have changed. Invalidation from the source or from a position
 * update invalidates this value, which is then recalculated through CalculateValue. Dispose
 * detaches from both the position and the source.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.Vwap;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Common.Domain.Listeners;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources
{
	public class PositionVwapCalculatedValuesValueSource : ValueSourcePerDependency<IPositionCalculatedValues>,
		IPositionCalculatedValuesValueSource, IUpdatedEventListener
	{
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly ITrendDirectionCalculator _trendDirectionCalculator;
		private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;
		private IValueSourcePerDependency<Quote?> _vwapQuoteValueSource;

		public PositionVwapCalculatedValuesValueSource(IPosition position,
			IPipsCalculationService pipsCalculationService,
			ITrendDirectionCalculator trendDirectionCalculator,
			IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceFactory)
		{
			_pipsCalculationService = pipsCalculationService;
			_trendDirectionCalculator = trendDirectionCalculator;
			_vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceFactory;

			Position = position;

			// ReSharper disable once PossibleNullReferenceException
			Position.UpdatedEvent.AddListener(this, true);

			// Creates the first source; this runs after Position is set because the source depends
			// on its symbol, size and side.
			UpdateVwapValueSource();
		}

		private void UpdateVwapValueSource()
		{
			// The old source is detached and disposed before it is replaced, so its invalidations
			// no longer reach this object.
			if (_vwapQuoteValueSource != null)
			{
				_vwapQuoteValueSource.Invalidated -= OnVwapQuoteValueSourceInvalidated;
				_vwapQuoteValueSource.Dispose();
			}

			// Each source is tied to the symbol, size and book side at creation time, which is why
			// position updates rebuild it.
			_vwapQuoteValueSource = _vwapWithSpotQuoteFallbackValueSourceFactory.CreateWithCachedSubscription(Position.Symbol, Position.Size, MarketDepthQuoteTypeForClosePrice);
			_vwapQuoteValueSource.Invalidated += OnVwapQuoteValueSourceInvalidated;
		}

		private void OnVwapQuoteValueSourceInvalidated()
		{
			Invalidate();
		}

		/// <summary>
		/// A buy position closes against the bid side of the book, a sell position against the ask
		/// side.
		/// </summary>
		private Domain.Symbols.MarketDepth.MarketDepthQuoteType MarketDepthQuoteTypeForClosePrice =>
			Position.TradeSide == Domain.TradeSide.Buy
				? Domain.Symbols.MarketDepth.MarketDepthQuoteType.Bid
				: Domain.Symbols.MarketDepth.MarketDepthQuoteType.Ask;

		protected override IPositionCalculatedValues CalculateValue()
		{
			var vwapQuote = _vwapQuoteValueSource.Value;
			var trendDirection = _trendDirectionCalculator.CalculateTrendDirection(null, vwapQuote);
			// With no quote the close price is null, and the profit is then null as well, without
			// calling the pips service.
			var closePrice = vwapQuote?.Value;
			var profitInPips = closePrice != null
				? _pipsCalculationService.CalculateProfitInPips(Position.TradeSide, Position.EntryPrice, closePrice.Value, Position.Symbol.DigitsInfo.PipSize)
				: (decimal?) null;

			return new PositionCalculatedValues(closePrice, trendDirection, profitInPips);
		}

		public IPosition Position { get; }

		void IUpdatedEventListener.OnUpdated()
		{
			UpdateVwapValueSource();
			// Invalidating after the swap makes the next read use the new source.
			Invalidate();
		}

        public override void Dispose()
        {
	        // ReSharper disable once PossibleNullReferenceException
			Position.UpdatedEvent.RemoveListener(this);
	        // Detached before disposal so a late invalidation from the source cannot reach this
	        // object after it is disposed.
	        _vwapQuoteValueSource.Invalidated -= OnVwapQuoteValueSourceInvalidated;
	        _vwapQuoteValueSource.Dispose();
	        base.Dispose();
        }
    }
}
