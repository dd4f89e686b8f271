/*
 * Declares the trading calls as two parallel sets: blocking methods that return a TradeResult, and
 * Async twins that return a TradeOperation and report through a callback. No parameter has a
 * default other than those callbacks, so callers must pass null for every nullable setting they
 * leave unused, and false or true for every hasTrailingStop. System supplies DateTime for
 * expirations and Action for the callbacks.
 */
using System;

namespace dorlaTor.API
{
    /// <summary>
    /// Trading backend behind Robot. Every Robot trading overload ends in one of these calls with
    /// all defaults already filled in. Note that ModifyPendingOrder takes volume before
    /// targetPrice.
    /// </summary>
    public interface NewTrade
    {
        /// <summary>
        /// Get-only TradeResult held apart from the values each method returns; nothing in this
        /// interface sets it.
        /// </summary>
        TradeResult LastResult { get; }

        /// <summary>
        /// Stop loss and take profit are given as pip distances, and both marketRangePips and
        /// marketRangePrice are nullable, so either may be left null. hasTrailingStop is a plain
        /// bool and must always be given.
        /// </summary>
        TradeResult ExecuteMarketOrder(TradeType tradeType, string symbolName, double volume, string label,
            double? stopLossPips, double? takeProfitPips, double? marketRangePips, double? marketRangePrice,
            string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod);

        /// <summary>
        /// The limit form takes a single StopTriggerMethod; the stop and stop-limit forms below add
        /// stopOrderTriggerMethod as a second one, nullable on its own.
        /// </summary>
        TradeResult PlaceLimitOrder(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod);

        TradeResult PlaceStopOrder(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod);

        /// <summary>
        /// stopLimitRangePips, a required double, sits between targetPrice and label, so an
        /// argument list copied from PlaceStopOrder needs it inserted there.
        /// </summary>
        TradeResult PlaceStopLimitOrder(TradeType tradeType, string symbolName, double volume,
            double targetPrice, double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod);

        TradeResult CancelPendingOrder(PendingOrder pendingOrder);

        /// <summary>
        /// Every setting is restated. stopLimitRangePips is nullable here, unlike in
        /// PlaceStopLimitOrder, and the expiry is named expirationTime rather than expiration as in
        /// the place methods.
        /// </summary>
        TradeResult ModifyPendingOrder(PendingOrder pendingOrder, double volume, double targetPrice,
            double? stopLossPips, double? takeProfitPips, DateTime? expirationTime,
            double? stopLimitRangePips, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod);

        /// <summary>
        /// Two overloads share this name: this one takes tradeType and volume, the other stopLoss,
        /// takeProfit and trailing settings, named without the Pips suffix that the order methods
        /// use.
        /// </summary>
        TradeResult ModifyPosition(Position position, TradeType tradeType, double volume);

        TradeResult ModifyPosition(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod);

        /// <summary>
        /// volume is a plain double with no null option, so the caller always states how much to
        /// close.
        /// </summary>
        TradeResult ClosePosition(Position position, double volume);

        /// <summary>
        /// The Async methods mirror the blocking signatures parameter for parameter and put the
        /// callback last, as C# requires for an optional parameter that follows required ones.
        /// </summary>
        TradeOperation ExecuteMarketOrderAsync(TradeType tradeType, string symbolName, double volume, string label,
            double? stopLossPips, double? takeProfitPips, double? marketRangePips, double? marketRangePrice,
            string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null);

        TradeOperation ClosePositionAsync(Position position, double volume, Action<TradeResult> callback = null);

        TradeOperation PlaceLimitOrderAsync(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null);

        TradeOperation PlaceStopOrderAsync(TradeType tradeType, string symbolName, double volume,
            double targetPrice, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod,
            Action<TradeResult> callback = null);

        TradeOperation PlaceStopLimitOrderAsync(TradeType tradeType, string symbolName, double volume,
            double targetPrice, double stopLimitRangePips, string label, double? stopLossPips, double? takeProfitPips,
            DateTime? expiration, string comment, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod,
            Action<TradeResult> callback = null);

        TradeOperation CancelPendingOrderAsync(PendingOrder pendingOrder, Action<TradeResult> callback = null);

        TradeOperation ModifyPendingOrderAsync(PendingOrder pendingOrder, double volume, double targetPrice,
            double? stopLossPips, double? takeProfitPips, DateTime? expirationTime,
            double? stopLimitRangePips, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, StopTriggerMethod? stopOrderTriggerMethod,
            Action<TradeResult> callback = null);

        /// <summary>
        /// Unlike every other Async method here, this callback has no default, so callers must pass
        /// one explicitly, even if it is null.
        /// </summary>
        TradeOperation ModifyPositionAsync(Position position, TradeType tradeType, double volume, Action<TradeResult> callback);

        TradeOperation ModifyPositionAsync(Position position, double? stopLoss, double? takeProfit, bool hasTrailingStop,
            StopTriggerMethod? stopLossTriggerMethod, Action<TradeResult> callback = null);
    }
}
