/*
 * Picks the validity check for a position's protection by its concrete type. A stop loss gets a
 * source that checks both the plain and the guaranteed stop-loss limits. A take profit gets one
 * that checks the take-profit limit. The limit factories are injected once and handed to each new
 * source, which then creates its own limit sources from them and the given symbol and trade-side
 * contexts.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain;
using Mobile.Domain.Protection;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Protection.TakeProfit;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.Single, "Chart", typeof(IPositionProtectionIsValidValueSourceFactory))]
    public class PositionProtectionIsValidValueSourceFactory : IPositionProtectionIsValidValueSourceFactory
    {
        private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory;
        private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory;
        private readonly ITakeProfitPriceLimitValueSourceFactory _takeProfitPriceLimitValueSourceFactory;

        public PositionProtectionIsValidValueSourceFactory(
            ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory)
        {
            _takeProfitPriceLimitValueSourceFactory = takeProfitPriceLimitValueSourceFactory;
            _stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
            _gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
        }

        public IProtectionIsValidValueSource Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IPositionProtection positionProtection,
            IProtectionPriceValueSource protectionPriceValueSource)
        {
            switch (positionProtection)
            {
                // The stop-loss check also gets the protection itself, because it needs to know
                // whether this is a guaranteed stop loss.
                case StopLossPositionProtection stopLossWithProtection:

                    return new StopLossPositionProtectionIsValidValueSource(symbolContext, tradeSideContext, protectionPriceValueSource,
                        _gslPriceLimitValueSourceFactory, _stopLossPriceLimitValueSourceFactory,
                        new StopLossBuySellPriceValidator(), stopLossWithProtection);

                // The take-profit check needs only the price, the side and its limit, so the
                // protection object is not passed.
                case TakeProfitPositionProtection _:

                    return new TakeProfitPositionProtectionIsValidValueSource(symbolContext, tradeSideContext, protectionPriceValueSource,
                        _takeProfitPriceLimitValueSourceFactory, new TakeProfitBuySellPriceValidator());
            }

            // Any other protection type, and also null (type patterns never match null), ends here
            // with ArgumentOutOfRangeException.
            throw new ArgumentOutOfRangeException();
        }
    }
}
