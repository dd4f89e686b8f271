using System;
using Common.Domain;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Quotes.Vwap;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Requests;
using Core.Container.Attributes;
using NullableDecimal = System.Nullable<decimal>;

namespace Common.Infrastructure.Server.Trading
{
	/// <summary>
	/// Calculates desired VWAP value by different sources and strategies.
	/// Calculation mode of the VWAP is defined by the build configuration.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IDesiredVwapCalculationService))]
	public partial class DesiredVwapCalculationService : IDesiredVwapCalculationService
	{
		private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
		private readonly IVwapWithSpotQuoteFallbackValueSourceFactory _vwapWithSpotQuoteFallbackValueSourceFactory;

		public DesiredVwapCalculationService(IVwapWithSpotQuoteFallbackValueSourceFactory vwapWithSpotQuoteFallbackValueSourceVwapWithSpotQuoteFallbackValueSourceFactory, 
											IElronexBuildConfiguration elronexBuildConfiguration)
		{
			_vwapWithSpotQuoteFallbackValueSourceFactory = vwapWithSpotQuoteFallbackValueSourceVwapWithSpotQuoteFallbackValueSourceFactory;
			_elronexBuildConfiguration = elronexBuildConfiguration;
		}

		/// <summary>
		/// Calculates desired VWAP value.
		/// </summary>
		/// <param name="symbolModel">Symbol model that provides information needed to calculate VWAP value.</param>
		/// <param name="tradeSide">Trade side for the future request.</param>
		/// <param name="size">Size of the future order.</param>
		/// <param name="vwapCalculationMode">VWAP calculation mode of the future order or position.</param>
		/// <returns>The calculated VWAP. Or NULL if it was not possible to calculate.</returns>
		public NullableDecimal CalculateDesiredVwap(ISymbol symbolModel, TradeSide tradeSide, Size size, VwapCalculationMode vwapCalculationMode)
		{
			// Outside ELRONEX builds the mode and size are ignored and the top-of-book price is
			// returned: ask for a buy, bid for a sell.
			if (!_elronexBuildConfiguration.IsElronexBroker)
			{
				//for Non-ELRONEX brokers actual VWAP (if specified) would be the same as desired VWAP,
				//so, just return bid or ask prices if VWAP calc. based on order was not specified

				Quote? quote = tradeSide == TradeSide.Buy
					? symbolModel.Ask
					: symbolModel.Bid;

				// No quote on that side means no price can be given, so null is returned instead
				// of zero.
				if (!quote.HasValue)
				{
					return null;
				}

				return quote.Value.Value;
			}

			//ELRONEX build

			var calculationValueSourceCreator = CalculationValueSourceCreator(vwapCalculationMode);
			// A buy fills against asks and a sell against bids, so the book side is the opposite
			// of the trade side.
			MarketDepthQuoteType marketDepthQuoteType = ToMarketDepthQuoteType(tradeSide);

			// The value source is disposable, so it lives only long enough to read the current
			// quote.
			using (var desiredVwapValueSource = calculationValueSourceCreator(symbolModel, size, marketDepthQuoteType))
			{
				Quote? quote = desiredVwapValueSource.Value;

				// A null value from the source is passed on as null.
				return quote.HasValue
					? quote.Value.Value
					: (NullableDecimal) null;
			}
		}

		private static MarketDepthQuoteType ToMarketDepthQuoteType(TradeSide tradeSide)
		{
			switch (tradeSide)
			{
				case TradeSide.Buy:
					return MarketDepthQuoteType.Ask;

				case TradeSide.Sell:
					return MarketDepthQuoteType.Bid;

				default:
					// Only Buy and Sell are supported; any other side throws.
					throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
			}
		}
	}
}
