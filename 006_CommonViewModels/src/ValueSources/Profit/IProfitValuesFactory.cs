/*
 * Declares how a position's profit figures are built as value sources from a symbol, trading
 * account, size and pip distance. The numeric variants yield nullable decimals, and the string
 * variants yield formatted text.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;

namespace Common.ViewModels.ValueSources.Profit {
	public interface IProfitValuesFactory {
		IValueSourcePerDependency<string> ProfitInDepositAssetAsString(ISymbol symbol, ITradingAccountInfo trader,
			IMoneyFormatter moneyFormatter, Size size, decimal pips);

		IValueSourcePerDependency<decimal?> ProfitInDepositAsset(ISymbol symbol, ITradingAccountInfo trader,
			Size size, decimal pips);

		IValueSourcePerDependency<decimal?> ProfitInQuoteAsset(ISymbol symbol, ITradingAccountInfo trader, Size size,
			decimal pips);

		IValueSourcePerDependency<string> ProfitInQuoteAssetAsString(ISymbol symbol, ITradingAccountInfo trader,
			IMoneyFormatter moneyFormatter, Size size, decimal pips);

		/// <summary>
		/// Takes a plain decimal volume instead of a Size, and no pip distance.
		/// </summary>
		IValueSourcePerDependency<string> PipValue(ISymbol symbol, ITradingAccountInfo trader,
			IMoneyFormatter moneyFormatter, decimal volume);

		IValueSourcePerDependency<decimal?> ProfitInBalancePercentage(ISymbol symbol,
			ITradingAccountInfo trader, Size size, decimal pips);

		/// <summary>
		/// Unlike the other string variants, this one receives no money formatter.
		/// </summary>
		IValueSourcePerDependency<string> ProfitInBalancePercentageAsString(ISymbol symbol, ITradingAccountInfo trader,
			Size size, decimal pips);

		/// <summary>
		/// Needs only size and symbol, with no trading account or pips.
		/// </summary>
		IValueSourcePerDependency<decimal?> NotionalVolume(Size size, ISymbol symbol);
	}
}
