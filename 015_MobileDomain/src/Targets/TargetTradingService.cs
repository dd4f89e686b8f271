/*
 * Places a market order with an optional stop loss and take profit given as absolute prices, and
 * reports the outcome through a promise. The prices are turned into pip distances from the current
 * market entry price and sent with the order. Once the order succeeds, the resulting position is
 * checked against the request, and one position update is awaited if a protection is missing or
 * extra. If a requested level then differs on a symbol with zero minimum distance, a follow-up
 * modify command sets the absolute levels, and its result completes the promise.
 */
using System;
using System.Linq;
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Protection;
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Targets;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Targets
{
    [Export(InstanceKind.Single, typeof(ITargetTradingService))]
    public class TargetTradingService : ITargetTradingService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TargetTradingService");
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPositionRepository _positionRepository;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public TargetTradingService(
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IPositionRepository positionRepository,
            IPipsCalculationService pipsCalculationService)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _positionRepository = positionRepository;
            _pipsCalculationService = pipsCalculationService;
        }

        public Promise<PromiseResult> Trade(
            TradeSide tradeSide,
            ISymbol symbol,
            Size size,
            decimal? stopLossPrice,
            decimal? takeProfitPrice,
            bool isGuaranteedStopLoss,
            string methodName)
        {
            // The entry price may be null; then neither protection is attached to the order, even
            // if prices were given.
            var marketEntryPrice = symbol.GetMarketOrderEntryPrice(tradeSide);
            var marketOrderParameter = new MarketOrderParameter(
                methodName,
                tradeSide,
                symbol,
                size)
            {
                StopLoss = GetRelativeStopLoss(symbol, stopLossPrice, isGuaranteedStopLoss, marketEntryPrice),
                TakeProfitProtection = GetRelativeTakeProfit(symbol, takeProfitPrice, marketEntryPrice)
            };

            var marketOrderCommand = _tradeCommandFactory.CreateMarketOrderCommand(marketOrderParameter);

            // Completed from the callbacks below with Success or Failure, or with the modify
            // command's own result.
            var promise = new Promise<PromiseResult>();
            marketOrderCommand.ToAsyncAction()
                .OnSuccess(async a =>
                {
                    // With no protections requested, there is nothing to verify.
                    if (!stopLossPrice.HasValue && !takeProfitPrice.HasValue)
                    {
                        RaiseSuccess(promise);
                        return;
                    }

                    // A position that cannot be found by the command's position id is still
                    // reported as success.
                    var position = _positionRepository.Positions.FirstOrDefault(p => p.Id == marketOrderCommand.PositionId);
                    if (position == null)
                    {
                        RaiseSuccess(promise);
                        return;
                    }

                    // Example: stopLossPrice 1.2 against a position whose StopLoss is null gives
                    // true, so one Updated event is awaited before the check is repeated.
                    var isNeedToAwaitProtections = IsNeedToAwaitProtections(position, stopLossPrice, takeProfitPrice);
                    if (isNeedToAwaitProtections)
                    {
                        await position.AwaitUpdatedEventAsync(PublicCancellationToken.None);
                    }

                    // A mismatch that remains after that single update fails the promise instead
                    // of waiting longer.
                    if (IsNeedToAwaitProtections(position, stopLossPrice, takeProfitPrice))
                    {
                        RaiseFailed(promise, "User entered and received protection do not match! Protection modification will be skipped");
                        return;
                    }

                    // && binds tighter than ||: this is true when the stop loss differs on a
                    // symbol with zero minimum stop distance, or the take profit differs on a
                    // symbol with zero minimum take-profit distance. A differing level on a symbol
                    // with a non-zero minimum distance counts as success.
                    var isProtectionWasSettledByServer = position.StopLoss != stopLossPrice && position.Symbol.MinStopLossDistance == 0
                                                         || position.TakeProfit != takeProfitPrice && position.Symbol.MinTakeProfitDistance == 0;
                    if (isProtectionWasSettledByServer)
                    {
                        ModifyProtections(position, stopLossPrice, takeProfitPrice, promise);
                        return;
                    }

                    RaiseSuccess(promise);
                })
                .OnFailure(a => RaiseFailed(promise, "MarketOrderCommand executed with error."));

            // Executed only after the success and failure callbacks are attached.
            _tradingCommandService.ExecuteCommandWithNotification(marketOrderCommand);

            return promise;
        }

        private static void RaiseFailed(Promise<PromiseResult> promise, string message)
        {
            _logger.Info(message);
            promise.RaiseCompleted(PromiseResult.Failure);
        }

        /// <summary>
        /// Compares only whether each protection is present, not its value: a requested 1.2 against
        /// an actual 1.25 still returns false.
        /// </summary>
        private static bool IsNeedToAwaitProtections(IPosition position, decimal? stopLossPrice, decimal? takeProfitPrice)
        {
            return stopLossPrice.HasValue != position.StopLoss.HasValue || takeProfitPrice.HasValue != position.TakeProfit.HasValue;
        }

        private static void RaiseSuccess(Promise<PromiseResult> promise)
        {
            promise.RaiseCompleted(PromiseResult.Success);
        }

        /// <summary>
        /// Returns the pip distance as a positive magnitude, or null when either price is missing;
        /// a signed result of -50 becomes 50.
        /// </summary>
        private decimal? GetRelativeTakeProfit(
            ISymbol symbol,
            decimal? takeProfitPrice,
            decimal? basePrice)
        {
            decimal? takeProfit = null;
            if (basePrice.HasValue && takeProfitPrice.HasValue)
            {
                var target = _pipsCalculationService.CalculateDistanceInPipsForProtection(
                    basePrice.Value,
                    takeProfitPrice.Value,
                    symbol.DigitsInfo.PipSize);

                takeProfit = Math.Abs(target);
            }

            return takeProfit;
        }

        /// <summary>
        /// Builds a trade-triggered relative stop at the absolute pip distance and passes the
        /// guaranteed flag through; returns null when either price is missing.
        /// </summary>
        private RelativeStopLoss GetRelativeStopLoss(
            ISymbol symbol,
            decimal? stopLossPrice,
            bool isGsl,
            decimal? basePrice)
        {
            RelativeStopLoss stopLoss = null;
            if (stopLossPrice.HasValue && basePrice.HasValue)
            {
                var distanceInPips = Math.Abs(
                    _pipsCalculationService.CalculateDistanceInPipsForProtection(
                        basePrice.Value,
                        stopLossPrice.Value,
                        symbol.DigitsInfo.PipSize));

                stopLoss = new RelativeStopLoss(distanceInPips, OrderTriggerMethod.Trade, false, isGsl);
            }

            return stopLoss;
        }

        /// <summary>
        /// Sends both requested levels as absolutes, with the stop loss built from the position;
        /// the promise completes with whatever result the modify command reports, success or
        /// failure.
        /// </summary>
        private void ModifyProtections(IPosition position, decimal? stopLoss, decimal? takeProfit, Promise<PromiseResult> resultAction)
        {
            var stopCommand = _tradeCommandFactory.ModifyPositionCommand(
                position,
                AbsoluteStopLoss.TryCreateFrom(position, stopLoss),
                takeProfit,
                false);

            stopCommand.ToAsyncAction().OnCompleted(resultAction.RaiseCompleted);

            _tradingCommandService.ExecuteCommandWithNotification(stopCommand);
        }
    }
}
