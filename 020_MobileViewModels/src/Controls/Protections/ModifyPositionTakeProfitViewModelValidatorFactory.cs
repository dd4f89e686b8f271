/*
 * Builds a take-profit validator per call. It creates fresh pips and price validators and wraps
 * the value source factory calls in closures that capture the caller's symbol, position and trade
 * side contexts. The validator invokes those closures in its constructor. As a result, the sources
 * are bound to this call's contexts even though the factory's own fields are reused.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModelValidatorFactory
    {
        IModifyPositionTakeProfitViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, IContext<Common.Domain.TradeSide> tradeSideContext);
    }

    /// <summary>
    /// Registered as PerDependency, unlike the stop-loss validator factory, which is Single. It
    /// keeps no state between calls either way.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IModifyPositionTakeProfitViewModelValidatorFactory))]
    public class ModifyPositionTakeProfitViewModelValidatorFactory : IModifyPositionTakeProfitViewModelValidatorFactory
    {
        private readonly IDeferredEventsFactory _deferredEventsFactory;
        private readonly ITakeProfitPriceLimitValueSourceFactory _priceLimitValueSourceFactory;
        private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        private readonly IModifyMarketOrderMinDistanceValueSourcesFactory _modifyMarketOrderMinDistanceValueSourcesFactory;

        public ModifyPositionTakeProfitViewModelValidatorFactory(
            IDeferredEventsFactory deferredEventsFactory,
            ITakeProfitPriceLimitValueSourceFactory priceLimitValueSourceFactory,
            IModifyMarketOrderMinDistanceValueSourcesFactory modifyMarketOrderMinDistanceValueSourcesFactory,
            IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _deferredEventsFactory = deferredEventsFactory;
            _priceLimitValueSourceFactory = priceLimitValueSourceFactory;
            _modifyMarketOrderMinDistanceValueSourcesFactory = modifyMarketOrderMinDistanceValueSourcesFactory;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public IModifyPositionTakeProfitViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, IContext<Common.Domain.TradeSide> tradeSideContext)
        {
            // positionContext goes directly to the validator for the price check's trade side.
            // tradeSideContext reaches only the pips validator and the price limit source.
            return new ModifyPositionTakeProfitViewModelValidator(
                positionContext,
                _deferredEventsFactory,
               new MinTakeProfitPipsValueValidator(tradeSideContext, true, _protectionValidationMessageProvider),
               new TakeProfitBuySellPriceValidator(),
               () =>
               {
                   // Built for a market order, the same as the stop-loss price limit sources.
                   return _priceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);
               },
               () =>
               {
                   // The minimum distance source is built from both the symbol and the position
                   // contexts.
                   return _modifyMarketOrderMinDistanceValueSourcesFactory.CreateMinTakeProfitDistanceValueSource(symbolContext, positionContext);
               });
        }
    }
}
