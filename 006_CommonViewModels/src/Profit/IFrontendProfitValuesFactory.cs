/*
 * Creates value sources that express the profit for a given symbol, size and pip move in several
 * forms. These forms are a percentage of equity or balance, an amount in the deposit asset and an
 * amount in the quote asset, each as a string or a nullable decimal. PipValue is the exception: it
 * takes a raw volume instead of a size and pip count. Every method is annotated to return a
 * non-null source.
 */
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using JetBrains.Annotations;

namespace Common.ViewModels.Profit
{
	public interface IFrontendProfitValuesFactory
	{
		[NotNull]
		IValueSourcePerDependency<string> ProfitInEquityPercentage(
			[NotNull] ISymbol symbol,
			Size size,
			decimal pips);

		[NotNull]
		IValueSourcePerDependency<string> ProfitInDepositAssetAsString(
			[NotNull] ISymbol symbol,
			Size size,
			decimal pips);

		[NotNull]
		IValueSourcePerDependency<decimal?>
			ProfitInDepositAsset([NotNull] ISymbol symbol, Size size, decimal pips);

		[NotNull]
		IValueSourcePerDependency<string> ProfitInQuoteAssetAsString(
			[NotNull] ISymbol symbol,
			Size size,
			decimal pips);

		[NotNull]
		IValueSourcePerDependency<string> PipValue(
			[NotNull] ISymbol symbol,
			decimal volume);

		[NotNull]
		IValueSourcePerDependency<decimal?> ProfitInBalancePercentage(
			[NotNull] ISymbol symbol,
			Size size,
			decimal pips);

		[NotNull]
		IValueSourcePerDependency<string> ProfitInBalancePercentageAsString(
			[NotNull] ISymbol symbol,
			Size size,
			decimal pips);
	}
}
