/*
 * Supplies the expected buy and sell margin in the deposit asset for the current symbol and size.
 * It recalculates when the margins, symbol, size, stop loss or account data change. Each trigger
 * only schedules work through a deferred event, which runs RecalculateValue; that clears the
 * value, drops the old profit source and checks the inputs. For limited-risk accounts using the
 * Gsl or Leverage strategy, the margin comes from the absolute profit at the stop loss. Leverage
 * then takes the larger of that and the repository margin for each side; other accounts use the
 * repository result as it is. The first read of Value schedules the first calculation.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Equality;
using Common.Domain.Listeners;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Common.ViewModels.Symbols;
using Common.ViewModels.ValueSources.Profit;
using Core.Framework.Extension.Extensions;
using Common.Domain.Promises;

namespace Mobile.ViewModels.ValueSources.Profit
{
	public sealed class ExpectedMarginInDepositAssetValueSource :
		AbstractValueSource<ExpectedMargin?>, IValueSourcePerDependency<ExpectedMargin?>
	{
		private readonly IDeferredEvent _deferredEvent;
		private readonly IExpectedMarginRepository _expectedMarginRepository;
		private readonly IProfitValuesFactory _profitValuesFactory;
		private readonly ISizeContext _sizeContext;
		private readonly IStopLossContext _stopLossContext;
		private readonly ISymbolContext _symbolContext;
		private readonly ITradingAccountInfo _trader;
		private readonly UpdatedEventListener _updatedEventListener;

		/// <summary>
		/// Last repository margin, kept for the Leverage strategy so that updates from the profit
		/// source can recompute without a new request.
		/// </summary>
		private ExpectedMargin? _leverageMargin;
		/// <summary>
		/// Profit at the stop-loss distance; it is owned here, replaced on each calculation and
		/// disposed when it is replaced.
		/// </summary>
		private IValueSourcePerDependency<decimal?> _profitInDepositAsset;
		private Size _size;
		private ExpectedMargin? _value;
		/// <summary>
		/// Set once RecalculateValue runs; until then, every read schedules a calculation.
		/// </summary>
		private bool _wasValueRequested;

		public ExpectedMarginInDepositAssetValueSource(ITradingAccountInfo trader, ISymbolContext symbolContext,
			ISizeContext sizeContext, IExpectedMarginRepository expectedMarginRepository,
			IDeferredEventsFactory deferredEventFactory, IStopLossContext stopLossContext,
			IProfitValuesFactory profitValuesFactory) : base(default(ThreadKind))
		{
			_symbolContext = symbolContext;
			_sizeContext = sizeContext;
			_expectedMarginRepository = expectedMarginRepository;
			_trader = trader;
			_stopLossContext = stopLossContext;
			_profitValuesFactory = profitValuesFactory;
			// Every change event goes through this deferred event, whose Raised handler is
			// RecalculateValue.
			_deferredEvent = deferredEventFactory.Create(0.1.Seconds(), 2);
			_deferredEvent.Raised += RecalculateValue;
			_expectedMarginRepository.ExpectedMarginsChanged += ScheduleRecalculateValue;
			_symbolContext.ValueChanged += ScheduleRecalculateValue;
			_sizeContext.ValueChanged += ScheduleRecalculateValue;
			_updatedEventListener = new UpdatedEventListener(ScheduleRecalculateValue);
			_stopLossContext.ValueChanged += OnStopLossChanged;
			_trader.UpdatedEvent.AddListener(_updatedEventListener, true);
		}

		/// <summary>
		/// True only for limited-risk accounts using the Gsl or Leverage strategy; these need an
		/// enabled stop loss and a profit source.
		/// </summary>
		private bool IsStopLossValueNeeded
		{
			get
			{
				return _trader.IsLimitedRisk &&
					(_trader.LimitedRiskMarginCalculationStrategy == LimitedRiskMarginCalculationStrategy.Gsl ||
					 _trader.LimitedRiskMarginCalculationStrategy == LimitedRiskMarginCalculationStrategy.Leverage);
			}
		}

		#region IValueSource implementation

		public override ExpectedMargin? Value
		{
			get { return GetValue(); }
		}

		#endregion

		private void SetValue(ExpectedMargin? expectedMargin)
		{
			// Nullable Equals also matches null to null, so Invalidate fires only on a real
			// change.
			if (_value.Equals(expectedMargin))
			{
				return;
			}
			
			_value = expectedMargin;
			Invalidate();
		}

		private void RecalculateValue()
		{
			_wasValueRequested = true;

			// Clears the old margin first, so readers never see a value for inputs that are out of
			// date while the new one is pending.
			SetValue(null);

			if (_profitInDepositAsset != null)
			{
				_profitInDepositAsset.Invalidated -= OnProfitInDepositAssetInvalidated;
				_profitInDepositAsset.Dispose();
				_profitInDepositAsset = null;
			}

			var symbol = _symbolContext.Value;
			var size = _sizeContext.Value;

			// When the inputs fail the check, the value stays null.
			if (!ValidateValues(symbol, size))
			{
				return;
			}

			CalculateValues(symbol, size);
		}

		private bool ValidateValues(ISymbol symbol, Size size)
		{
			if (!_expectedMarginRepository.IsReady || symbol == null || size == null)
			{
				return false;
			}

			if (IsStopLossValueNeeded && !_stopLossContext.IsEnabled)
			{
				return false;
			}
			
			// Example: with a MaxQuantity of 100, a quantity of 150 gives no margin at all.
			if (size.Quantity > symbol.VolumeConstraints.MaxQuantity)
			{
				return false;
			}

			return true;
		}

		private void CalculateValues(ISymbol symbol, Size size)
		{
			// Stored because GetActualMargin uses it later, including from the profit source's
			// invalidation callback.
			_size = size;
			_leverageMargin = null;

			if (IsStopLossValueNeeded)
			{
				InvalidateProfitInDepositAssetValueSource(symbol);
				
				// Gsl relies only on the stop-loss profit, so no repository request is made.
				if (_trader.LimitedRiskMarginCalculationStrategy == LimitedRiskMarginCalculationStrategy.Gsl)
				{
					SetValue(GetActualMargin());
					return;
				}
			}

			// Leverage accounts and ordinary accounts both request the repository margin, and the
			// result is applied when it arrives.
			_expectedMarginRepository.GetExpectedMarginAsync(symbol, size)
				.OnSuccess(result => OnMarginsReceived(result, symbol, size));
		}

		private ExpectedMargin? UpdateMargin(ExpectedMargin? leverageMargin)
		{
			if (!IsStopLossValueNeeded || leverageMargin == null)
			{
				return leverageMargin;	
			}
			
			_leverageMargin = leverageMargin;

			return GetActualMargin();
		}

		/// <summary>
		/// Replaces the profit source with one for the current symbol, size and stop-loss pips.
		/// Unsubscribing first stops a disposed source from changing the value.
		/// </summary>
		private void InvalidateProfitInDepositAssetValueSource(ISymbol symbol)
		{
			if (_profitInDepositAsset != null)
			{
				_profitInDepositAsset.Invalidated -= OnProfitInDepositAssetInvalidated;
				_profitInDepositAsset.Dispose();
			}

			var stopLossPips = _stopLossContext.PipsValue;
			_profitInDepositAsset = _profitValuesFactory.ProfitInDepositAsset(symbol, _trader, _size, stopLossPips);
			_profitInDepositAsset.Invalidated += OnProfitInDepositAssetInvalidated;
		}

		private ExpectedMargin? GetActualMargin()
		{
			var profitInDepositAsset = _profitInDepositAsset?.Value;

			if (profitInDepositAsset == null)
			{
				return null;
			}

			// Example: a profit of -25 at the stop loss gives 25 for both sides; under Leverage,
			// with repository buy 30 and sell 20, the result is buy 30 and sell 25.
			var buyMargin = Math.Abs(profitInDepositAsset.Value);
			var sellMargin = Math.Abs(profitInDepositAsset.Value);

			if (_trader.LimitedRiskMarginCalculationStrategy == LimitedRiskMarginCalculationStrategy.Leverage)
			{
				// Under Leverage, no margin is reported until the repository result has arrived,
				// even if the profit source updates first.
				if (_leverageMargin == null)
				{
					return null;
				}
				
				buyMargin = Math.Max(buyMargin, _leverageMargin.Value.BuyMargin);
				sellMargin = Math.Max(sellMargin, _leverageMargin.Value.SellMargin);
			}

			return new ExpectedMargin(_size, buyMargin, sellMargin);
		}

		private void OnProfitInDepositAssetInvalidated()
		{
			SetValue(GetActualMargin());
		}

		private void ScheduleRecalculateValue()
		{
			_deferredEvent.RaiseIfNeeded();
		}

		private void OnMarginsReceived(GetExpectedMarginResult result, ISymbol symbol, Size size)
		{
			var currentSymbol = _symbolContext.Value;
			var currentSize = _sizeContext.Value;
			// Ignores a reply whose symbol or size no longer matches the contexts, so a slow reply
			// cannot overwrite a newer calculation.
			if (currentSymbol != symbol || currentSize != size)
			{
				return;
			}

			var value = UpdateMargin(result.ExpectedMargin);

			SetValue(value);
		}
		
		private ExpectedMargin? GetValue()
		{
			// The first read triggers the first calculation; each read returns the value as it
			// currently is.
			if (!_wasValueRequested)
			{
				ScheduleRecalculateValue();
			}

			return _value;
		}

		private void OnStopLossChanged()
		{
			ScheduleRecalculateValue();
		}

		#region IDisposable implementation

		/// <summary>
		/// Unsubscribes from each source that the constructor subscribed to, and disposes the owned
		/// profit source and deferred event.
		/// </summary>
		public void Dispose()
		{
			_trader.UpdatedEvent.RemoveListener(_updatedEventListener);
			_stopLossContext.ValueChanged -= OnStopLossChanged;

			if (_profitInDepositAsset != null)
			{
				_profitInDepositAsset.Invalidated -= OnProfitInDepositAssetInvalidated;
				_profitInDepositAsset.Dispose();
				_profitInDepositAsset = null;
			}

			_deferredEvent.Raised -= RecalculateValue;
			_expectedMarginRepository.ExpectedMarginsChanged -= ScheduleRecalculateValue;
			_symbolContext.ValueChanged -= ScheduleRecalculateValue;
			_sizeContext.ValueChanged -= ScheduleRecalculateValue;
			_deferredEvent.Dispose();
		}

		#endregion
	}
}
