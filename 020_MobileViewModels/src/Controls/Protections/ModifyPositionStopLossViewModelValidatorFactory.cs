/*
 * A single shared factory that builds one stop-loss validator per call. It combines its stored
 * dependencies with the screen's symbol, position and trade side contexts. The pips and price
 * validators are created fresh inside Create rather than injected, so each stop-loss validator
 * gets its own pair, bound to the caller's trade side context. The value source factories are
 * passed through so the validator creates and owns its sources.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionStopLossViewModelValidatorFactory
    {
        IModifyPositionStopLossViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, IContext<Common.Domain.TradeSide> tradeSideContext);
    }

    /// <summary>
    /// Registered as Single, so the fields below are shared by every validator it creates. Anything
    /// specific to one screen must arrive through Create's arguments.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IModifyPositionStopLossViewModelValidatorFactory))]
    public class ModifyPositionStopLossViewModelValidatorFactory : IModifyPositionStopLossViewModelValidatorFactory
    {
        private readonly IDeferredEventsFactory _deferredEventsFactory;
        private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory;
        private readonly IModifyMarketOrderMinDistanceValueSourcesFactory _modifyMarketOrderMinDistanceValueSourcesFactory;
        /// <summary>
        /// Used only to build the pips validator; the stop-loss validator itself never receives it.
        /// </summary>
        private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory;

        public ModifyPositionStopLossViewModelValidatorFactory(
            IDeferredEventsFactory deferredEventsFactory,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IModifyMarketOrderMinDistanceValueSourcesFactory modifyMarketOrderMinDistanceValueSourcesFactory,
            IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _deferredEventsFactory = deferredEventsFactory;
            _gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
            _stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
            _modifyMarketOrderMinDistanceValueSourcesFactory = modifyMarketOrderMinDistanceValueSourcesFactory;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public IModifyPositionStopLossViewModelValidator Create(ISymbolContext symbolContext, IPositionContext positionContext, IContext<Common.Domain.TradeSide> tradeSideContext)
        {
            // The value source factories are handed over without being called here. The
            // validator's constructor calls them and later disposes what they return.
            return new ModifyPositionStopLossViewModelValidator(
                symbolContext,
                tradeSideContext,
                positionContext,
                _deferredEventsFactory,
                new MinStopLossPipsValueValidator(tradeSideContext, true, _protectionValidationMessageProvider),
                new StopLossBuySellPriceValidator(),
                _modifyMarketOrderMinDistanceValueSourcesFactory,
                _gslPriceLimitValueSourceFactory,
                _stopLossPriceLimitValueSourceFactory);
        }
    }
}
