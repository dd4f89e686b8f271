/*
 * Connects the subtitle source to every input that can change it. A change to the protection
 * price, symbol, quotes, size or target each triggers Invalidate, and a symbol switch also drops
 * the deposit exchanger first through DropExchangerAndInvalidate. Dispose removes exactly the same
 * five handlers, so any handler added to the constructor needs a matching removal there. After
 * that, Dispose releases the exchanger and then calls the base.
 */
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets;
using Common.Domain.Exchangers;

namespace Mobile.ViewModels.Targets.Trade
{
	public partial class SubtitleValueSource
	{
		/// <summary>
		/// The protection price source stays owned by the caller; only the exchanger made here is
		/// disposed with this source.
		/// </summary>
		public SubtitleValueSource(
			IValueSourcePerDependency<decimal?> protectionPriceValueSource,
			IPipsFormatService pipsFormatService,
			IPipsCalculationService pipsCalculationService,
			IProfitCalculationService profitCalculationService,
			IDepositDeferExchangerWrapperFactory depositDeferExchangerWrapperFactory,
			ITradingAccountInfo trader,
			ISymbolContext symbolContext,
			ISizeContext sizeContext,
			ITargetContext targetContext,
			ProfitSign profitSign)
		{
			_protectionPriceValueSource = protectionPriceValueSource;
			_pipsFormatService = pipsFormatService;
			_pipsCalculationService = pipsCalculationService;
			_profitCalculationService = profitCalculationService;
			_depositDeferExchangerWrapperFactory = depositDeferExchangerWrapperFactory;
			_trader = trader;
			_symbolContext = symbolContext;
			_sizeContext = sizeContext;
			_targetContext = targetContext;
			_profitSign = profitSign;

			_protectionPriceValueSource.Invalidated += Invalidate;
			// A new symbol may have another quote asset, so its exchanger is made again.
			_symbolContext.ValueChanged += DropExchangerAndInvalidate;
			_symbolContext.QuotesChanged += OnQuotesChanged;
			_sizeContext.ValueChanged += Invalidate;
			_targetContext.Changed += Invalidate;
		}

		/// <summary>
		/// QuotesChanged passes a quote type, which this adapter ignores, so a change to any quote
		/// type invalidates.
		/// </summary>
		private void OnQuotesChanged(QuoteType quoteType)
		{
			Invalidate();
		}

		public override void Dispose()
		{
			_protectionPriceValueSource.Invalidated -= Invalidate;
			_symbolContext.ValueChanged -= DropExchangerAndInvalidate;
			_symbolContext.QuotesChanged -= OnQuotesChanged;
			_sizeContext.ValueChanged -= Invalidate;
			_targetContext.Changed -= Invalidate;
			// Runs after every handler is removed, so a late symbol change cannot touch the
			// exchanger while it is being released.
			DisposeAndNullifyDeferExchanger();
			base.Dispose();
		}
	}
}
