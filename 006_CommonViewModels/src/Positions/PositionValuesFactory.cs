/*
 * A singleton that builds live stop-loss and take-profit distance sources for a position. It uses
 * the same order-values factory and arguments as PositionDetailsViewModel, and returns a constant
 * null source when the price is absent.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Legacy;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Domain.ValueSources;
using Common.ViewModels.ValueSources.Orders;
using Core.Container.Attributes;

namespace Common.ViewModels.Positions
{
    [Export(InstanceKind.Single, typeof(IPositionValuesFactory))]
    public class PositionValuesFactory : IPositionValuesFactory
    {
        /// <summary>
        /// One shared instance, constructed with null, is returned for every position that lacks a
        /// stop loss or take profit.
        /// </summary>
        private readonly ConstantValueSource<decimal?> _nullValueSource = new ConstantValueSource<decimal?>(null);

        private readonly IOrderValuesFactory _orderValuesFactory;

        private readonly ITradingAccountInfo _trader;

        public PositionValuesFactory(IOrderValuesFactory orderValuesFactory, ITradingAccountInfo trader)
        {
            _orderValuesFactory = orderValuesFactory;
            _trader = trader;
        }

        public IValueSourcePerDependency<decimal?> CreateStopLossDistanceValue(IPosition position)
        {
            // The stop loss is measured with the inverted trade side and the position's own
            // trigger method.
            return position.StopLoss.HasValue
                       ? _orderValuesFactory.CreateCurrentDistanceValue(_trader, position.Symbol, position.TradeSide.Invert(), position.StopLoss.Value, position.StopLossTriggerMethod)
                       : _nullValueSource;
        }

        public IValueSourcePerDependency<decimal?> CreateTakeProfitDistanceValue(IPosition position)
        {
            // The take-profit always uses the Opposite trigger method.
            return position.TakeProfit.HasValue
                       ? _orderValuesFactory.CreateCurrentDistanceValue(_trader, position.Symbol, position.TradeSide.Invert(), position.TakeProfit.Value, OrderTriggerMethod.Opposite)
                       : _nullValueSource;
        }
    }
}
