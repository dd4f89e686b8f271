/*
 * Adapts the view-model order command interface onto ITradeCommandFactory by forwarding each call
 * with the Quote unwrapped to its decimal Value. The three create methods tag their commands with
 * a fixed log source name and cast the result to the narrower interface the caller expects. Every
 * method passes the literal false in one boolean slot, and the create methods pass null just after
 * the expiration. The only state is the injected factory, so calls can come in any order.
 */
namespace Common.ViewModels.Orders.Protection
{
    using System;
    using Common.Domain;
    using Common.Domain.Extensions;
    using Common.Domain.Protection;
    using Common.Domain.Sizes;
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.Quotes;
    using Common.Domain.Trading;
    using Common.Domain.Trading.Commands;
    using Common.Domain.Trading.Create;
    using Common.Domain.Trading.Modify;
    using Common.Domain.Trading.Orders;
    using Common.Domain.Trading.Positions;
    using Common.Domain.Trading.Protection;

    public class OrderCommandFactoryProtectionInPrices : Factories.IOrderCommandFactory
    {
        /// <summary>
        /// Passed only by the three create methods; the modify methods take no log source.
        /// </summary>
        private const string LogSourceName = "CreateOrderWindow";

        private readonly ITradeCommandFactory _tradeCommandFactory;

        public OrderCommandFactoryProtectionInPrices(ITradeCommandFactory tradeCommandFactory)
        {
            _tradeCommandFactory = tradeCommandFactory;
        }

        public ICreateLimitPendingOrderCommand CreateLimitPendingOrderCommand(ISymbol symbol, Size size, Quote price, TradeSide tradeSide, DateTime? expirationInUtc, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            // The cast is checked at run time, so if the underlying factory returns a command that
            // does not implement ICreateLimitPendingOrderCommand, an InvalidCastException is
            // thrown here. The same holds for the other two create methods.
            return (ICreateLimitPendingOrderCommand)_tradeCommandFactory.CreateLimitPendingOrderCommand(LogSourceName, symbol, false, size, price.Value, tradeSide, expirationInUtc, null, comment, stopLoss, takeProfitProtection);
        }

        public ICreateStopPendingOrderCommand CreateStopPendingOrderCommand(ISymbol symbol, Size size, Quote price, OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, DateTime? expirationInUtc, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
        {
            return (ICreateStopPendingOrderCommand)_tradeCommandFactory.CreateStopPendingOrderCommand(LogSourceName, symbol, false, size, price.Value, stopTriggerMethod, tradeSide, expirationInUtc, null, comment, stopLoss, takeProfitProtection);
        }

        public ICreateStopLimitPendingOrderCommand CreateStopLimitPendingOrderCommand(ISymbol symbol, Size size, Quote price, OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide, DateTime? expirationInUtc, string comment, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection, decimal slippageInPips)
        {
            // Unlike the other create methods, slippageInPips goes between tradeSide and
            // expirationInUtc, matching the order of the underlying factory's parameters.
            return (ICreateStopLimitPendingOrderCommand)_tradeCommandFactory.CreateStopLimitPendingOrderCommand(LogSourceName, symbol, false, size, price.Value, stopTriggerMethod, tradeSide,
                                                                                                                slippageInPips, expirationInUtc, null, comment, stopLoss, takeProfitProtection);
        }

        public IModifyOrderCommand ModifyCommand(IOrder order, Quote price, OrderTriggerMethod? stopTriggerMethod, Size size, DateTime? expirationInUtc, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection, decimal? slippageInPips)
        {
            // The caller's trigger method is forwarded only when IsStopOrder reports true for the
            // order's type. For example, modifying a limit order with a trigger method supplied
            // sends null.
            stopTriggerMethod = !order.OrderType.IsStopOrder() ? (OrderTriggerMethod?)null : stopTriggerMethod;
            return _tradeCommandFactory.ModifyOrderCommand(false, order, price.Value, size, expirationInUtc, stopTriggerMethod, stopLoss, takeProfitProtection, slippageInPips);
        }

        public IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss, decimal? takeProfitProtection)
        {
            // Here the false flag comes last rather than first, and the take-profit value is a
            // plain nullable decimal instead of TakeProfitProtection.
            return _tradeCommandFactory.ModifyPositionCommand(position, absoluteStopLoss, takeProfitProtection, false);
        }
    }
}
