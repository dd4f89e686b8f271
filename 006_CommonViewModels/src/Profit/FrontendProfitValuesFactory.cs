/*
 * Builds profit value sources for the front end by passing the injected trading account and money
 * formatter to the shared profit values factory, so callers only supply symbol, size and pips or
 * volume. Most methods forward straight through. The equity percentage is put together here
 * instead: deposit-asset profit and account equity feed a percentage source, and its result is
 * formatted as percent text.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Common.ViewModels.ValueSources.Profit;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.Profit
{
	[Export(InstanceKind.Single, typeof(IFrontendProfitValuesFactory))]
	public class FrontendProfitValuesFactory : IFrontendProfitValuesFactory
	{
		private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly IProfitValuesFactory _profitValuesFactory;
		private readonly ITradingAccountInfo _trader;

		public FrontendProfitValuesFactory(ITradingAccountInfo trader, IMoneyFormatter moneyFormatter, IProfitValuesFactory profitValuesFactory, IAccountCalculatedInfoProvider accountCalculatedInfoProvider)
		{
			_trader = trader;
			_moneyFormatter = moneyFormatter;
			_profitValuesFactory = profitValuesFactory;
			_accountCalculatedInfoProvider = accountCalculatedInfoProvider; 
		}

		/// <summary>
		/// Chains three sources, with profit and live equity feeding the percentage and the
		/// percentage feeding the formatter; each call builds a fresh chain with its own equity
		/// source.
		/// </summary>
		public IValueSourcePerDependency<string> ProfitInEquityPercentage(ISymbol symbol, Size size, decimal pips)
		{
			return new FormatAsPercentsValueSource(
				new PercentageValueSource(
					ProfitInDepositAsset(symbol, size, pips),
					new EquityValueSource(_accountCalculatedInfoProvider)));
		}

		public IValueSourcePerDependency<string> ProfitInDepositAssetAsString(ISymbol symbol, Size size, decimal pips)
		{
			return _profitValuesFactory.ProfitInDepositAssetAsString(symbol, _trader, _moneyFormatter, size, pips);
		}

		/// <summary>
		/// Numeric profit in the deposit asset; ProfitInEquityPercentage also uses it as its profit
		/// input.
		/// </summary>
		public IValueSourcePerDependency<decimal?> ProfitInDepositAsset(ISymbol symbol, Size size, decimal pips)
		{
			return _profitValuesFactory.ProfitInDepositAsset(symbol, _trader, size, pips);
		}

		public IValueSourcePerDependency<string> ProfitInQuoteAssetAsString(ISymbol symbol, Size size, decimal pips)
		{
			return _profitValuesFactory.ProfitInQuoteAssetAsString(symbol, _trader, _moneyFormatter, size, pips);
		}

		public IValueSourcePerDependency<string> PipValue(ISymbol symbol, decimal volume)
		{
			return _profitValuesFactory.PipValue(symbol, _trader, _moneyFormatter, volume);
		}

		public IValueSourcePerDependency<decimal?> ProfitInBalancePercentage(ISymbol symbol, Size size, decimal pips)
		{
			return _profitValuesFactory.ProfitInBalancePercentage(symbol, _trader, size, pips);
		}

		/// <summary>
		/// Unlike the other string methods here, this one passes no money formatter.
		/// </summary>
		public IValueSourcePerDependency<string> ProfitInBalancePercentageAsString(ISymbol symbol, Size size, decimal pips)
		{
			return _profitValuesFactory.ProfitInBalancePercentageAsString(symbol, _trader, size, pips);
		}
	}
}
