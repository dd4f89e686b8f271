/*
 * Builds the three protection value sources for a target: take profit, guaranteed stop loss and
 * stop loss. Each one is paired with its matching price-limit factory. Every call returns a new
 * value source built from the caller's symbol, trade side and target contexts, and the caller owns
 * it; TargetProtectionsViewModel disposes the ones it gets.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Targets.Trade;

/// <summary>
/// The three injected price-limit factories are held once and handed to every value source this
/// factory creates.
/// </summary>
[Export(InstanceKind.Single, "Chart", typeof(ITargetProtectionValueSourceFactory))]
public class TargetProtectionValueSourceFactory(
	ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
	IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
	IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory
	)
	: ITargetProtectionValueSourceFactory
{
	private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
	private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
	private readonly ITakeProfitPriceLimitValueSourceFactory _takeProfitPriceLimitValueSourceFactory = takeProfitPriceLimitValueSourceFactory;

	/// <summary>
	/// The value source constructors take the target context before the limit factory and the trade
	/// side context last, which differs from this method's parameter order.
	/// </summary>
	public ITakeProfitValueSource CreateTakeProfit(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITargetContext targetContext) => new TakeProfitValueSource(symbolContext, targetContext, _takeProfitPriceLimitValueSourceFactory, tradeSideContext);

	public IGuaranteedStopLossValueSource CreateGuaranteedStopLoss(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITargetContext targetContext) => new GuaranteedStopLossValueSource(symbolContext, targetContext, _gslPriceLimitValueSourceFactory, tradeSideContext);

	public IStopLossValueSource CreateStopLoss(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, ITargetContext targetContext) => new StopLossValueSource(symbolContext, targetContext, _stopLossPriceLimitValueSourceFactory, tradeSideContext);
}
