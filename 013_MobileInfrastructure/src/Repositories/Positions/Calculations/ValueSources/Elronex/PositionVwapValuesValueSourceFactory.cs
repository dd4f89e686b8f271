/*
 * Produces one calculated-values source per position, built on VWAP prices with a spot-quote
 * fallback. The factory holds the pips calculator, trend direction calculator and VWAP fallback
 * factory it receives and passes the same instances into every source it creates, so all positions
 * share them.
 */
using Common.Domain.Symbols.Quotes.Vwap;
using Common.Domain.Symbols.Trend;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Repositories.Positions.Calculations.ValueSources;

namespace Mobile.Infrastructure.Repositories.Positions.Calculations.ValueSources.Elronex
{
    public class PositionVwapValuesValueSourceFactory : IPositionSpotValuesValueSourceFactory
    {
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly ITrendDirectionCalculator _trendDirectionCalculator;
        private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;

        public PositionVwapValuesValueSourceFactory(
            IPipsCalculationService pipsCalculationService,
            ITrendDirectionCalculator trendDirectionCalculator,
            IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceFactory)
        {
            this._pipsCalculationService = pipsCalculationService;
            this._trendDirectionCalculator = trendDirectionCalculator;
            this._vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceFactory;
        }

        /// <summary>
        /// Returns a new source on every call, even for the same position; callers that want one
        /// source per position must keep it themselves.
        /// </summary>
        public IPositionCalculatedValuesValueSource Create(IPosition position)
        {
            return new PositionVwapCalculatedValuesValueSource(
                position,
                _pipsCalculationService,
                _trendDirectionCalculator,
                _vwapWithSpotQuoteFallbackValueSourceFactory);
        }
    }
}
