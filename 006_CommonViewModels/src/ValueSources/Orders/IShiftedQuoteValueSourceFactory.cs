/*
 * Creates a nullable quote value source for a symbol and account, chosen by spot price type.
 */
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.ValueSources.Orders
{
	public interface IShiftedQuoteValueSourceFactory
	{
		[NotNull]
		IValueSourcePerDependency<Quote?> Create(
			ISymbol symbol,
			ITradingAccountInfo trader,
			SpotPriceType spotPriceType);
	}
}
