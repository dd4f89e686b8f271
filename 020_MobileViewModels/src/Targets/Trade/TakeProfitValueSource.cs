/*
 * Produces the take-profit price for the selected target, clamped against a price limit so that it
 * never lies on the wrong side of that limit.
 */
using System;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using TradeSide = Common.Domain.TradeSide;

namespace Mobile.ViewModels.Targets.Trade
{
	public partial class TakeProfitValueSource : ValueSourcePerDependency<decimal?>, ITakeProfitValueSource
	{
		private readonly IPriceLimitValueSource _priceLimitValueSource;
		private readonly ITargetContext _targetContext;
		private readonly IContext<TradeSide> _tradeSideContext;

		private void PriceLimitsValueSourceOnInvalidated()
		{
			Invalidate();
		}

		protected override decimal? CalculateValue()
		{
			var priceLimit = _priceLimitValueSource.Value;
			var targetPrice = _targetContext.Target?.TargetPrice;

			// No target, or a target without a target price, gives null.
			if (!targetPrice.HasValue)
			{
				return null;
			}

			// Buy keeps the higher of the two values and Sell the lower one; buying with limit
			// 1.1050 and target 1.1030 gives 1.1050.
			switch (_tradeSideContext.Value)
			{
				case TradeSide.Buy:
					return Math.Max(priceLimit, targetPrice.Value);

				case TradeSide.Sell:
					return Math.Min(priceLimit, targetPrice.Value);

				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
