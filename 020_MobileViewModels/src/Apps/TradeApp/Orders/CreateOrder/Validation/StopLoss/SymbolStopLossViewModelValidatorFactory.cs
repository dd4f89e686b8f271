/*
 * Assembles stop-loss validators for market orders and new pending orders. Each call creates a
 * point-size validator for the symbol, plus min-distance and range validators built with the
 * trade-side context, a boolean that is true for market orders and false for pending ones, and the
 * message provider. It also passes two deferred factories for the Gsl and plain minimum-distance
 * sources. The validator invokes those lambdas once in its constructor, so each validator gets its
 * own sources tied to the captured contexts. Market orders use spread-decorated sources for both
 * minimums. Pending orders use a spread-decorated Gsl source but the plain pending-order stop-loss
 * source.
 */
using Common.Domain;
using Common.Domain.ValueSources;
using Common.ViewModels.Validation;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolStopLossViewModelValidatorFactory))]
    public class SymbolStopLossViewModelValidatorFactory : ISymbolStopLossViewModelValidatorFactory
    {
        private readonly IGuaranteedStopLossMinDistanceValueSourceFactory _guaranteedStopLossMinDistanceValueSourceFactory;
        private readonly IFactory<ISymbolContext, IPointSizeValidator> _pointSizeValidatorFactory;
        private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        private readonly IStopLossMinDistanceValueSourceFactory _stopLossMinDistanceValueSourceFactory;

        public SymbolStopLossViewModelValidatorFactory(
            IStopLossMinDistanceValueSourceFactory stopLossMinDistanceValueSourceFactory,
            IFactory<ISymbolContext, IPointSizeValidator> pointSizeValidatorFactory,
            IGuaranteedStopLossMinDistanceValueSourceFactory guaranteedStopLossMinDistanceValueSourceFactory,
            IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _stopLossMinDistanceValueSourceFactory = stopLossMinDistanceValueSourceFactory;
            _pointSizeValidatorFactory = pointSizeValidatorFactory;
            _guaranteedStopLossMinDistanceValueSourceFactory = guaranteedStopLossMinDistanceValueSourceFactory;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public ISymbolStopLossViewModelValidator CreateMarketOrderValidator(ISymbolContext symbolContext,
                                                                            IContext<TradeSide> tradeSideContext)
        {
            var pointSizeValidator = _pointSizeValidatorFactory.Create(symbolContext);
            // The true flag here and the false flag in the pending-order method are the only
            // difference in how the min-distance and range validators are set up.
            var minStopLossPipsValueValidator = new MinStopLossPipsValueValidator(tradeSideContext, true,
                                                                                  _protectionValidationMessageProvider);
            var pipsRangeValidator = new StopLossPipsRangeValidator(tradeSideContext, true,
                                                                    _protectionValidationMessageProvider);

            return new SymbolStopLossViewModelValidator(
                minStopLossPipsValueValidator,
                pipsRangeValidator,
                pointSizeValidator,
                ()  => _guaranteedStopLossMinDistanceValueSourceFactory
                     .CreateSpreadDecoratedValueSourceForMarketOrder(symbolContext, tradeSideContext),
                ()  => _stopLossMinDistanceValueSourceFactory
                     .CreateSpreadDecoratedValueSourceForMarketOrder(symbolContext, tradeSideContext));
        }

        public ISymbolStopLossViewModelValidator CreateNewPendingOrderValidator(ISymbolContext symbolContext,
                                                                                IContext<TradeSide> tradeSideContext,
                                                                                IEntryPriceContext entryPriceContext)
        {
            // A point-size validator is created for each validator, for the given symbol.
            var pointSizeValidator = _pointSizeValidatorFactory.Create(symbolContext);
            var minStopLossPipsValueValidator = new MinStopLossPipsValueValidator(tradeSideContext, false,
                                                                                  _protectionValidationMessageProvider);
            var pipsRangeValidator = new StopLossPipsRangeValidator(tradeSideContext, false,
                                                                    _protectionValidationMessageProvider);

            return new SymbolStopLossViewModelValidator(
                minStopLossPipsValueValidator,
                pipsRangeValidator,
                pointSizeValidator,
                ()  => _guaranteedStopLossMinDistanceValueSourceFactory
                     .CreateSpreadDecoratedValueSourceForPendingOrder(symbolContext, tradeSideContext, entryPriceContext),
                ()  => _stopLossMinDistanceValueSourceFactory
                     .CreateValueSourceForPendingOrder(symbolContext, tradeSideContext, entryPriceContext));
        }
    }
}
