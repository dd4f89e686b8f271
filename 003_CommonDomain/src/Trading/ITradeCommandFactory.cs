/*
 * Declares builders for trade commands: order and position changes, limit, stop and stop-limit
 * pending orders, full and partial closes, cancels, and market, range, double and reverse market
 * orders. Most builders take one parameter object; the pending, double range and reverse range
 * builders take loose arguments instead, with trailing ones defaulting to null.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Delete;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Trading
{
    public interface ITradeCommandFactory : IReadyStatusProvider
    {
        /// <summary>
        /// Modifying an order takes a new entry price, size, optional expiry, trigger method and
        /// slippage in pips; take profit and slippage are nullable.
        /// </summary>
        IModifyOrderCommand ModifyOrderCommand(bool isCBot, IOrder order, decimal entryPrice, Size size,
            DateTime? expirationTime, OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection, decimal? slippageInPips);

        /// <summary>
        /// Position changes take stop loss as an AbsoluteStopLoss but take profit as a plain
        /// nullable decimal, unlike order changes.
        /// </summary>
        IModifyPositionCommand ModifyPositionCommand(IPosition position, AbsoluteStopLoss absoluteStopLoss,
            decimal? takeProfitProtection, bool isCBot);
        /// <summary>
        /// Limit orders need a price and side; expiry, label, comment and both protections default
        /// to null, so callers may omit them.
        /// </summary>
        ICreatePendingOrderCommand CreateLimitPendingOrderCommand(string methodName, ISymbol symbol,
            bool isCBot, Size size, decimal price, TradeSide tradeSide, DateTime? expirationDate = null,
            string label = null, string comment = null, IStopLoss stopLoss = null,
            TakeProfitProtection? takeProfitProtection = null);

        /// <summary>
        /// Stop orders add an optional trigger method before the side, so positional callers must
        /// keep this argument order.
        /// </summary>
        ICreatePendingOrderCommand CreateStopPendingOrderCommand(string methodName, ISymbol symbol,
            bool isCBot, Size size, decimal price, OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide,
            DateTime? expirationDate = null, string label = null,
            string comment = null, IStopLoss stopLoss = null,
            TakeProfitProtection? takeProfitProtection = null);

        /// <summary>
        /// Stop-limit orders also need slippage in pips, a required non-nullable decimal placed
        /// before the optional arguments.
        /// </summary>
        ICreatePendingOrderCommand CreateStopLimitPendingOrderCommand(string methodName, ISymbol symbol,
            bool isCBot, Size size, decimal price, OrderTriggerMethod? stopTriggerMethod, TradeSide tradeSide,
            decimal slippageInPips, DateTime? expirationDate = null, string label = null,
            string comment = null, IStopLoss stopLoss = null,
            TakeProfitProtection? takeProfitProtection = null);

        /// <summary>
        /// Full and partial closes are built from separate parameter types.
        /// </summary>
        IClosePositionCommand ClosePositionCommand(ClosePositionParameter closePositionParameter);
        IClosePositionCommand PartialClosePositionCommand(
            PartialClosePositionParameter partialClosePositionParameter);

        ICancelOrderCommand CancelOrderCommand(IOrder order);

        IMarketOrderCommand CreateMarketOrderCommand(MarketOrderParameter parameter);
        IMarketOrderCommand CreateMarketRangeOrderCommand(MarketRangeOrderParameter parameter);
        IMarketOrderCommand DoubleMarketOrderCommand(DoubleMarketOrderParameter parameter);
        /// <summary>
        /// This overload takes a position-bound parameter and returns only ITradeCommand, not
        /// IMarketOrderCommand.
        /// </summary>
        ITradeCommand CreateMarketOrderCommand(PositionMarketOrderParameter parameter);

        /// <summary>
        /// Range variants take volume, a base price for slippage, slippage in pips and a VWAP
        /// calculation mode; here stop loss is relative and the position is optional.
        /// </summary>
        IMarketOrderCommand DoubleMarketRangeOrderCommand(TradeSide tradeSide,
            ISymbol symbolModel,
            string methodName,
            decimal volume,
            decimal baseSlippagePrice,
            decimal slippageInPips,
            VwapCalculationMode vwapCalculationMode,
            string label = null,
            string comment = null,
            RelativeStopLoss stopLoss = null,
            decimal? takeProfitProtection = null, IPosition position = null);

        IMarketOrderCommand ReverseMarketOrderCommand(ReverseMarketOrderParameter parameter);

        /// <summary>
        /// Takes the same argument list as the double range builder, but builds a reverse order.
        /// </summary>
        IMarketOrderCommand ReverseMarketRangeOrderCommand(TradeSide tradeSide,
            ISymbol symbolModel,
            string methodName,
            decimal volume,
            decimal baseSlippagePrice,
            decimal slippageInPips,
            VwapCalculationMode vwapCalculationMode,
            string label = null,
            string comment = null,
            RelativeStopLoss stopLoss = null,
            decimal? takeProfitProtection = null, IPosition position = null);
    }
}
