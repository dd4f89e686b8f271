using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    /// <summary>
    /// Trade API handed to indicators: every trading call throws NotSupportedException, so
    /// indicators can read trading data but never place, modify, cancel or close anything.
    /// </summary>
    public class IndicatorNewTrade : NewTrade
    {
        /// <summary>
        /// Thrown by every member below; its text states that trading in indicators is not allowed.
        /// </summary>
        private const string TradingInIndicatorsIsNowAllowedMessage = "Trading in indicators is not allowed";
        /// <summary>
        /// Never assigned, so it always holds the default value of TradeResult.
        /// </summary>
        public TradeResult LastResult { get; }

        public TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label,
            double? stopLossPips, double? takeProfitPips, double? marketRangePips, double? marketRangePrice,
            string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod)
        {
            // Throwing rather than returning a failed result stops the indicator at the call site.
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume,
            double targetPrice, double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult CancelPendingOrder(PendingOrder pendingOrder)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double volume, double targetPrice,
            double? stopLossPips, double? takeProfitPips, DateTime? expirationTime,
            double? stopLimitRangePips, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult ModifyPosition(Position position, TradeType tradeType, double volume)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult ModifyPosition(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeResult ClosePosition(Position position, double volume)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        /// <summary>
        /// Async variants throw at once as well; the callback is never invoked.
        /// </summary>
        public TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label,
            double? stopLossPips, double? takeProfitPips, double? marketRangePips, double? marketRangePrice,
            string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation ClosePositionAsync(Position position, double volume, Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod,
            Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume,
            double targetPrice, double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod,
            Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation CancelPendingOrderAsync(PendingOrder pendingOrder, Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double volume, double targetPrice,
            double? stopLossPips, double? takeProfitPips, DateTime? expirationTime,
            double? stopLimitRangePips, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod,
            Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        /// <summary>
        /// Unlike the other async methods, this overload takes its callback without a default
        /// value, but it throws all the same.
        /// </summary>
        public TradeOperation ModifyPositionAsync(Position position, TradeType tradeType, double volume, Action<TradeResult> callback)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }

        public TradeOperation ModifyPositionAsync(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null)
        {
            throw new NotSupportedException(TradingInIndicatorsIsNowAllowedMessage);
        }
    }
}
