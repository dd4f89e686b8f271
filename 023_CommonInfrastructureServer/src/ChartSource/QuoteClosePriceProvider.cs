/*
 * Chooses the close price from the spot quote's bid, then from the symbol's stored bid. It returns
 * false with zero when neither has a bid.
 */
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource
{
	[Export(InstanceKind.Single, typeof(IQuoteClosePriceProvider))]
	public class QuoteClosePriceProvider : IQuoteClosePriceProvider
	{
		public bool TryGetClosePrice(ISpotQuote spotQuote, ISymbolQuotes symbolQuotes, out decimal closePrice)
		{
			if (spotQuote.Bid.HasValue)
			{
				closePrice = spotQuote.Bid.Value;
			}
			else if (symbolQuotes.Bid.HasValue)
			{
				// The symbol's bid is a nullable wrapper around another value, so it is unwrapped
				// twice.
				closePrice = symbolQuotes.Bid.Value.Value;
			}
			else
			{
				closePrice = default(decimal);
				return false;
			}

			return true;
		}
	}
}
