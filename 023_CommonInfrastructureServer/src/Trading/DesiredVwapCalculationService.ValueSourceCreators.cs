using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Parameters;
using Common.Domain.ValueSources;

namespace Common.Infrastructure.Server.Trading
{
	public partial class DesiredVwapCalculationService
	{
		/// <summary>
		/// The factory method of the VWAP value source for the mode: live data subscribes to the
		/// market depth, cached data reads the depth already held.
		/// </summary>
		private Func<ISymbol, Size, MarketDepthQuoteType, IValueSourcePerDependency<Quote?>> CalculationValueSourceCreator(
			VwapCalculationMode vwapCalculationMode)
		{
			switch (vwapCalculationMode)
			{
				case VwapCalculationMode.LiveData:
					return _vwapWithSpotQuoteFallbackValueSourceFactory.CreateWithLiveSubscription;
				case VwapCalculationMode.CacheData:
					return _vwapWithSpotQuoteFallbackValueSourceFactory.CreateWithCachedSubscription;
				default:
					throw new ArgumentOutOfRangeException(nameof(vwapCalculationMode), vwapCalculationMode, null);
			}
		}
	}
}
