/*
 * Builds the subtitle for a protection price on the chart: the signed pip distance from the market
 * entry price plus an approximate signed profit in the quote asset. CalculateValue gathers the
 * protection price, the selected target's trade side, symbol data and size, and converts through a
 * lazily created exchanger, returning null until every input is available. This source listens to
 * the cached exchanger, so a rate change invalidates the text. Dropping the exchanger unsubscribes
 * and disposes it, so the next calculation builds a new one.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Exchangers;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Targets;
using Common.Domain.Trade.Calculations;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Targets;

namespace Mobile.ViewModels.Targets.Trade
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(ISubtitleValueSource))]
	public partial class SubtitleValueSource :
		ValueSourcePerDependency<string>,
		ISubtitleValueSource,
		IDeferExchangerChangedListener
	{
		private readonly IDepositDeferExchangerWrapperFactory _depositDeferExchangerWrapperFactory;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IPipsFormatService _pipsFormatService;
		private readonly IProfitCalculationService _profitCalculationService;
		private readonly ProfitSign _profitSign;
		private readonly IValueSourcePerDependency<decimal?> _protectionPriceValueSource;
		private readonly ISizeContext _sizeContext;
		private readonly ISymbolContext _symbolContext;
		private readonly ITargetContext _targetContext;
		private readonly ITradingAccountInfo _trader;

		private IDeferExchanger _deferExchanger;


		/// <summary>
		/// The argument is ignored; any change to the exchanger only marks the cached text stale,
		/// so the next read recomputes it with the current rate.
		/// </summary>
		public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
		{
			Invalidate();
		}

		private void DropExchangerAndInvalidate()
		{
			DisposeAndNullifyDeferExchanger();
			Invalidate();
		}

		private ITarget GetSelectedTarget()
			=> _targetContext.Target;

		protected override string CalculateValue()
		{
			var protectionPrice = _protectionPriceValueSource.Value;

			// The exchanger is obtained before the null checks, so it is created and subscribed to
			// even when the result turns out to be null.
			var exchanger = GetDeferExchanger();
			var exchangeRate = exchanger.ExchangeRate;
			var tradeSide = GetSelectedTarget()?.TradeSide;
			var marketOrderEntryPrice = _symbolContext.Value.GetMarketOrderEntryPrice(tradeSide);
			var quoteDigitsInfo = _symbolContext.Value.DigitsInfo;
			var pipSize = quoteDigitsInfo.PipSize;

			// Any missing input yields null rather than a partial string, including a target
			// without a trade side or an exchanger that cannot convert yet.
			if (!protectionPrice.HasValue ||
				!marketOrderEntryPrice.HasValue ||
				!tradeSide.HasValue ||
				!exchanger.CanExchange ||
				!exchangeRate.HasValue)
			{
				return null;
			}

			// The calculated distance is absolute, so its sign comes only from ProfitSign: 12.5
			// pips with Negative becomes -12.5.
			var distance = _pipsCalculationService
				               .CalculateAbsoluteDistanceInPips(marketOrderEntryPrice.Value, protectionPrice.Value, pipSize)
			               * GetSign();

			var distanceString = _pipsFormatService.FormatForTargets(
				quoteDigitsInfo,
				distance);

			var grossProfit = _profitCalculationService
				                  .CalculateGrossProfit(
					                  tradeSide.Value,
					                  marketOrderEntryPrice.Value,
					                  _sizeContext.Value,
					                  protectionPrice.Value,
					                  exchangeRate.Value,
					                  _symbolContext.Value.QuoteAsset.Info.Digits,
					                  quoteDigitsInfo.PipPosition);

			// The profit's own sign is discarded in the same way, so -30.2 with Positive becomes
			// 30.2.
			grossProfit = grossProfit.ToAbsDecimal() * GetSign();

			return $"{distanceString}, ~ {_symbolContext.Value.QuoteAsset.Name} {grossProfit}";
		}

		private IDeferExchanger GetDeferExchanger()
		{
			if (_deferExchanger != null)
			{
				return _deferExchanger;
			}

			// The exchanger converts from the symbol's quote asset for this trader, and it is
			// created once and reused until it is disposed.
			_deferExchanger = _depositDeferExchangerWrapperFactory
				.CreateExchangerForFromAsset(_symbolContext.Value.QuoteAsset, _trader);

			_deferExchanger.ChangedEvent.AddListener(this, true);

			return _deferExchanger;
		}

		private int GetSign()
		{
			switch (_profitSign)
			{
				case (ProfitSign.Positive):
					return 1;

				case (ProfitSign.Negative):
					return -1;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// The listener is removed before disposal and the field is cleared, so a later
		/// GetDeferExchanger builds and subscribes a new exchanger.
		/// </summary>
		private void DisposeAndNullifyDeferExchanger()
		{
			if (_deferExchanger != null)
			{
				_deferExchanger.ChangedEvent.RemoveListener(this);
				_deferExchanger.Dispose();
				_deferExchanger = null;
			}
		}
	}
}
