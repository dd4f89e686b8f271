/*
 * Assembles take-profit validators for market and pending orders from freshly built minimum, range
 * and point-size validators. The two creation methods differ in the market flag passed to the
 * message-producing validators and in which minimum-distance value source the deferred factory
 * builds. Each validator gets a point-size validator obtained for its own symbol context.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolTakeProfitViewModelValidatorFactory))]
    public class SymbolTakeProfitViewModelValidatorFactory : ISymbolTakeProfitViewModelValidatorFactory
    {
        readonly IFactory<ISymbolContext, IPointSizeValidator> _pointSizeValidatorFactory;

        readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        readonly ITakeProfitMinDistanceValueSourceFactory _takeProfitMinDistanceValueSourceFactory;

        public SymbolTakeProfitViewModelValidatorFactory(IFactory<ISymbolContext, IPointSizeValidator> pointSizeValidatorFactory,
            ITakeProfitMinDistanceValueSourceFactory takeProfitMinDistanceValueSourceFactory,
            IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _pointSizeValidatorFactory = pointSizeValidatorFactory;

            _takeProfitMinDistanceValueSourceFactory = takeProfitMinDistanceValueSourceFactory;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public ISymbolTakeProfitViewModelValidator CreateValidatorForMarketOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext)
        {
            // True selects market-order wording in the messages; the pending method passes false.
            var minTakeProfitPipsValueValidator = new MinTakeProfitPipsValueValidator(tradeSideContext, true, _protectionValidationMessageProvider);
            // This range validator runs first in the take-profit rule, right after the enabled
            // test.
            var maxTakeProfitPipsValueValidator = new TakeProfitPipsRangeValidator(tradeSideContext, true, _protectionValidationMessageProvider);

            var pointSizeValidator = GetPointSizeValidator(symbolContext);
            // The value source is passed as a lambda rather than as an instance. The validator
            // invokes it once in its constructor and then owns and disposes the result.
            return new SymbolTakeProfitViewModelValidator(minTakeProfitPipsValueValidator,
                maxTakeProfitPipsValueValidator, pointSizeValidator,
                () => _takeProfitMinDistanceValueSourceFactory.CreateValueSourceForMarketOrder(symbolContext, tradeSideContext));
        }

        public ISymbolTakeProfitViewModelValidator CreateValidatorForPendingOrder(ISymbolContext symbolContext, IContext<Common.Domain.TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            var minTakeProfitPipsValueValidator = new MinTakeProfitPipsValueValidator(tradeSideContext, false, _protectionValidationMessageProvider);
            var maxTakeProfitPipsValueValidator = new TakeProfitPipsRangeValidator(tradeSideContext, false, _protectionValidationMessageProvider);
            var pointSizeValidator = GetPointSizeValidator(symbolContext);
            // Same assembly as the market case, except that the pending source is also bound to
            // the entry price context, so entry changes trigger revalidation through the source's
            // invalidation.
            return new SymbolTakeProfitViewModelValidator(minTakeProfitPipsValueValidator,
                maxTakeProfitPipsValueValidator, pointSizeValidator,
                () => _takeProfitMinDistanceValueSourceFactory.CreateValueSourceForPendingOrder(symbolContext, tradeSideContext, entryPriceContext));
        }


        /// <summary>
        /// Delegates to the injected factory, keyed by the symbol context.
        /// </summary>
        IPointSizeValidator GetPointSizeValidator(ISymbolContext symbolContext)
        {
            return _pointSizeValidatorFactory.Create(symbolContext);
        }
    }
}
