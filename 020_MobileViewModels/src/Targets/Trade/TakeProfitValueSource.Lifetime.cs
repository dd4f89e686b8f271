/*
 * Builds the take profit source around a market order price limit source that it creates and owns.
 * It invalidates when the target, the trade side or the limit changes, and Dispose unhooks all
 * three before disposing the limit source.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using TradeSide = Common.Domain.TradeSide;

namespace Mobile.ViewModels.Targets.Trade
{
	public partial class TakeProfitValueSource
	{
		public TakeProfitValueSource(
			ISymbolContext symbolContext,
			ITargetContext targetContext,
			ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
			IContext<TradeSide> tradeSideContext)
		{
			_targetContext = targetContext;
			_tradeSideContext = tradeSideContext;
			// Created here, so this class disposes it, unlike the injected contexts.
			_priceLimitValueSource = takeProfitPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

			_priceLimitValueSource.Invalidated += PriceLimitsValueSourceOnInvalidated;
			_targetContext.Changed += Invalidate;
			_tradeSideContext.ValueChanged += Invalidate;
		}

		public override void Dispose()
		{
			_priceLimitValueSource.Invalidated -= PriceLimitsValueSourceOnInvalidated;
			_targetContext.Changed -= Invalidate;
			_tradeSideContext.ValueChanged -= Invalidate;
			_priceLimitValueSource.Dispose();
			base.Dispose();
		}
	}
}
