/*
 * Builds and tracks a market range order, which is a market order sent with a base price and a
 * slippage allowance. GetOrderRequest turns the symbol, side, volume, slippage, protection,
 * optional position and optional desired VWAP into a ProtoNewOrderReq. Execution events are
 * matched by position id. Each matched event is then classified as a rejection, partial fill,
 * trade error, generic error or completion. Before partial fill or done is reported, the executed
 * volume and price are captured from the order.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Themes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading;
using TradingErrorCode = Common.Domain.Trading.ErrorCode;
using Common.Domain.Connection;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Extensions;
using Common.Domain.Sizes;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;
using Common.Domain.Protection;
using Common.Domain.Extensions;
using Common.ViewModels.Formatting;

namespace Common.Infrastructure.Server.Trading.Create
{
    public sealed class MarketRangeOrderCommand : MarketCommand, IMarketRangeOrderCommand
    {
        private readonly AccountType _accountType;
        private readonly ICurrentThemeService _currentThemeService;
        private readonly decimal? _desiredVwap;
        private readonly string _label;

        public MarketRangeOrderCommand(string channel, string methodName, TradeSide tradeSide, ISymbol symbol, Size size, decimal baseSlippagePrice, decimal slippageInPips, string label, string comment,
            RelativeStopLoss stopLoss, decimal? takeProfitProtection, IPosition position, ICommunicator communicator, AccountType accountType,
            ITradingPreconditionService tradingPreconditionService, ISizeFormatter sizeFormatter, decimal? desiredVwap, ICurrentThemeService currentThemeService)
            : base(methodName, tradeSide, symbol, size, stopLoss, takeProfitProtection, communicator, tradingPreconditionService, sizeFormatter, channel)
        {
            _accountType = accountType;
            _desiredVwap = desiredVwap;
            _currentThemeService = currentThemeService;
            _label = label;
            Comment = comment;
            BaseSlippagePrice = baseSlippagePrice;
            SlippageInPips = slippageInPips;
            Position = position;
        }

        public string Comment { get; }

        public decimal BaseSlippagePrice { get; }

        public decimal SlippageInPips { get; }

        public IPosition Position { get; }

        public override OrderType OrderType => OrderType.MarketRange;

        protected override object GetOrderRequest()
        {
            var orderRequest = new ProtoNewOrderReq
            {
                SymbolId = Symbol.Id,
                TradeSide = TradeSide.ToProtoTradeSide(),
                OrderType = OrderType.ToProtoOrderType(),
                Volume = Size.Volume.ToProtoMoney(),
                Label = _label,
                Comment = Comment,
                Channel = Channel,
                BaseSlippagePrice = (double)Math.Round(BaseSlippagePrice, Symbol.DigitsInfo.Digits),
                SlippageInPoints = (int)SlippageInPips.ToMarketRangePoints(Symbol.DigitsInfo),
                Method = UpdateRequestMethodWithAnalyticThemeService.AddTheme(MethodName, _currentThemeService)
            };

            // Stop-loss fields are set only when a stop loss was given. The distance goes through
            // PipsToRelative.
            if (StopLoss != null)
            {
                orderRequest.RelativeStopLoss = PipsToRelative(StopLoss.Pips);
                orderRequest.StopLossTriggerMethod = StopLoss.TriggerMethod.ToProto();
                orderRequest.TrailingStopLoss = StopLoss.IsTrailing;
                orderRequest.GuaranteedStopLoss = StopLoss.IsGuaranteed;
            }

            if (TakeProfitProtection.HasValue) orderRequest.RelativeTakeProfit = PipsToRelative(TakeProfitProtection.Value);

            // Setting PositionId ties the order to the given position. On hedged accounts it is
            // left out even when a position is supplied.
            if (Position != null && _accountType != AccountType.Hedged)
            {
                orderRequest.PositionId = Position.Id;
            }

            if (_desiredVwap.HasValue)
            {
                orderRequest.DesiredVWAP = (double)_desiredVwap.Value;
            }

            return orderRequest;
        }

        /// <summary>
        /// An event is claimed only when it carries a position whose id matches this command's
        /// PositionId.
        /// </summary>
        protected override bool HandlesEvent(ProtoExecutionEvent executionEvent, string cmdId = null)
        {
            var proto = executionEvent.Position;
            return proto != null && proto.PositionId == PositionId;
        }

        protected override void OnExecutionEventReceived(ProtoExecutionEvent executionEvent)
        {
            var executionType = executionEvent.ExecutionType;

            var order = executionEvent.Order;

            // A cancellation that has a deal reject reason and no error code is reported with the
            // deal's reason. This takes priority over the branches that use the error code.
            if (executionType == ProtoExecutionType.OrderCancelled && executionEvent.Deal != null && executionEvent.ShouldSerializeErrorCode() == false && executionEvent.Deal.ShouldSerializeRejectReason())
            {
                InvokeRejected(executionEvent.Deal.RejectReason);
            }
            else if ((executionType == ProtoExecutionType.OrderRejected || executionType == ProtoExecutionType.OrderExpired || executionType == ProtoExecutionType.OrderCancelled)
                && order != null && order.ExecutedVolume == 0 && executionEvent.ErrorCode.TranslateToDomain() != TradingErrorCode.SlippageHit && executionEvent.ErrorCode.TranslateToDomain() != TradingErrorCode.TradeOffQuotes)
            {
                InvokeRejected(executionEvent.ErrorCode);
            }
            else if (executionEvent.IsOrderPartiallyFilled())
            {
                // Executed volume arrives in cents and is converted to money. The execution price
                // becomes a Quote with the symbol's digits.
                if (order != null)
                {
                    ExecutedVolume = order.ExecutedVolume.ToMoneyFromCents();
                    ExecutionPrice = new Quote(Symbol.DigitsInfo, (decimal)order.ExecutionPrice);
                }

                InvokePartialFill(executionEvent.ErrorCode);
            }
            else if (executionType == ProtoExecutionType.OrderRejected || executionType == ProtoExecutionType.OrderCancelReject)
            {
                // Also reached by rejections that have executed volume or a SlippageHit or
                // TradeOffQuotes code.
                InvokeTradeError(executionEvent.ErrorCode);
            }
            else if ((executionType == ProtoExecutionType.OrderExpired || executionType == ProtoExecutionType.OrderCancelled))
            {
                // Expired or cancelled orders not caught above are reported as TradeError, with
                // UnknownError as the third argument.
                InvokeError(TradeCommandOrderErrorType.TradeError, executionEvent.ErrorCode, TradingErrorCode.UnknownError);
            }
            else
            {
                // Any other execution type counts as completion. Price and volume are copied only
                // when the event carries an order.
                if (order != null)
                {
                    ExecutionPrice = new Quote(Symbol.DigitsInfo, (decimal)order.ExecutionPrice);
                    ExecutedVolume = order.ExecutedVolume.ToMoneyFromCents();
                }
                InvokeDone(executionEvent);
            }
        }
    }
}
