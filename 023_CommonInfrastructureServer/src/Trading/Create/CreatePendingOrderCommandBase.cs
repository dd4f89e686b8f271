/*
 * Builds the server request for a pending limit, stop or stop-limit order, and turns the server's
 * answers into order state and user messages. The constructor only stores the order parameters.
 * GetOrderRequest converts them into a ProtoNewOrderReq, rounding each absolute price to the
 * symbol's digits and adding stop-loss and take-profit protection through the AddProtection
 * helpers. A pending order counts as done when an OrderAccepted execution event arrives:
 * PrepareToDoneInvoke copies the order id from that event, and OnDone raises OrderAccepted. The
 * message and caption overrides fill localized formats from the stored side, order type, size,
 * symbol name and requested price.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Protection;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Trading.MessageBuilding;
using Common.Infrastructure.Server.Translators;
using Common.ViewModels.Formatting;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.Create
{
    /// <summary>
    /// Derived classes pass a fixed OrderType and may extend GetOrderRequest; everything else about
    /// a pending order is handled here.
    /// </summary>
    public abstract class CreatePendingOrderCommandBase : PendingOrderCommandBase, ICreatePendingOrderCommand
    {
        /// <summary>
        /// Used only to add the current theme to the request's Method string.
        /// </summary>
        private readonly ICurrentThemeService _currentThemeService;
        private readonly ISizeFormatter _sizeFormatter;

        protected CreatePendingOrderCommandBase(
            OrderType orderType,
            string channel,
            string methodName,
            TradeSide tradeSide,
            ISymbol symbol,
            Size size,
            decimal price,
            DateTime? expirationDate,
            string label,
            string comment,
            ICommunicator communicator,
            ITradingPreconditionService tradingPreconditionService,
            ISizeFormatter sizeFormatter,
            ICurrentThemeService currentThemeService,
            OrderTriggerMethod? stopTriggerMethod,
            IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection)
            : base(symbol, communicator, tradingPreconditionService)
        {
            StopLoss = stopLoss;
            OrderType = orderType;
            TradeSide = tradeSide;
            Size = size;
            MethodName = methodName;
            _sizeFormatter = sizeFormatter;
            _currentThemeService = currentThemeService;
            TakeProfitProtection = takeProfitProtection;
            Channel = channel;
            Price = price;
            Label = label;
            Comment = comment;
            ExpirationDate = expirationDate;
            StopTriggerMethod = stopTriggerMethod;
        }

        public string Label { get; }
        public Quote ExecutionPrice { get; set; }
        public decimal ExecutedVolume { get; private set; }
        /// <summary>
        /// Marks OrderAccepted as the execution type that completes this command, so a pending
        /// order is done once the server accepts it, without waiting for a fill.
        /// </summary>
        protected override ProtoExecutionType ExpectedExecutionTypeForInvokeDone => ProtoExecutionType.OrderAccepted;

        public string MethodName { get; }

        public bool HasStopLoss => StopLoss != null;
        public bool HasTakeProfit => TakeProfitProtection.HasValue;

        public string Channel { get; }
        public TakeProfitProtection? TakeProfitProtection { get; }
        public string Comment { get; }

        public IStopLoss StopLoss { get; }

        public OrderTriggerMethod? StopTriggerMethod { get; }
        public DateTime? ExpirationDate { get; }
        public decimal Price { get; }

        public OrderType OrderType { get; }

        /// <summary>
        /// Filled from the done event's order in PrepareToDoneInvoke; GetExecutedMessage shows it.
        /// </summary>
        public long OrderId { get; set; }
        public TradeSide TradeSide { get; }
        public event OrderAcceptedEventHandler<ICreateOrderCommand> OrderAccepted;

        public Size Size { get; }

        /// <summary>
        ///     Concatenated string containing localized Quantity or Volume keyword and actual amount.
        /// </summary>
        public string QuantityOrVolumeString => _sizeFormatter.Format(Size, Symbol);

        /// <summary>
        /// Returns the message to send; derived classes can call it and then add fields to the
        /// returned object.
        /// </summary>
        protected override object GetOrderRequest()
        {
            var protoOrderReq = new ProtoNewOrderReq
            {
                SymbolId = Symbol.Id,
                OrderType = OrderType.ToProtoOrderType(),
                TradeSide = TradeSide.ToProtoTradeSide(),
                Label = Label,
                Comment = Comment,
                Channel = Channel,
                Method = UpdateRequestMethodWithAnalyticThemeService.AddTheme(MethodName, _currentThemeService)
            };

            // Exactly one of Stake and Volume is set: a Stake size sends its stake amount, and
            // every other size kind is sent as volume.
            if (Size.Kind == DomainSizeKind.Stake)
                protoOrderReq.Stake = Size.Stake.ToProtoMoney();
            else
                protoOrderReq.Volume = Size.Volume.ToProtoMoney();

            AddProtectionToRequest(protoOrderReq);

            // Without an expiration date the timestamp field stays unset; a given date is
            // converted with GetTotalMillisecondsFrom1970.
            if (ExpirationDate.HasValue) protoOrderReq.ExpirationTimestamp = ExpirationDate.Value.GetTotalMillisecondsFrom1970();

            // Rounds to the symbol's number of decimal digits before the double conversion. For
            // example, 1.234567 with 5 digits becomes 1.23457, and because Math.Round on decimal
            // rounds halves to even, 1.234565 becomes 1.23456.
            var price = (double)Math.Round(Price, Symbol.DigitsInfo.Digits);

            // The same rounded price goes to LimitPrice for a limit order and to StopPrice for
            // stop and stop-limit orders; a stop-limit order gets no LimitPrice here.
            if (protoOrderReq.OrderType == ProtoOrderType.Limit) protoOrderReq.LimitPrice = price;

            if (protoOrderReq.OrderType == ProtoOrderType.Stop || protoOrderReq.OrderType == ProtoOrderType.StopLimit) protoOrderReq.StopPrice = price;

            // DesiredVWAP carries the rounded price for every pending order type, not only for
            // limit orders.
            protoOrderReq.DesiredVWAP = price;

            // Left unset when no stop trigger method was given.
            if (StopTriggerMethod != null)
                protoOrderReq.StopTriggerMethod = StopTriggerMethod.Value.ToProto();

            return protoOrderReq;
        }

        /// <summary>
        /// Sealed, so every derived pending order finishes the same way: OrderAccepted is raised
        /// with the base's UpdateTimeFromDoneEvent, and nothing happens if no one has subscribed.
        /// </summary>
        protected sealed override void OnDone(ProtoExecutionEvent executionEvent)
        {
            OrderAccepted?.Invoke(this, UpdateTimeFromDoneEvent);
        }

        private void AddProtectionToRequest(IProtoNewOrderRequest protoNewOrderReq)
        {
            AddStopLossProtectionToRequest(protoNewOrderReq);
            AddTakeProfitProtectionToRequest(protoNewOrderReq);
        }

        /// <summary>
        /// Adds nothing when there is no take profit. A PriceMode other than Pips or Price throws
        /// ArgumentOutOfRangeException and stops the request from being built.
        /// </summary>
        private void AddTakeProfitProtectionToRequest(IProtoNewOrderRequest protoNewOrderReq)
        {
            if (TakeProfitProtection.HasValue)
            {
                var takeProfitProtection = TakeProfitProtection.Value;
                switch (takeProfitProtection.PriceMode)
                {
                    case ProtectionMode.Pips:
                        AddRelativeTakeProfit(protoNewOrderReq, takeProfitProtection);
                        break;
                    case ProtectionMode.Price:
                        AddAbsoluteTakeProfit(protoNewOrderReq, takeProfitProtection);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Price mode without an AbsoluteTakeProfit value sends no take profit at all; a present
        /// value is rounded to the symbol's digits like the entry price.
        /// </summary>
        private void AddAbsoluteTakeProfit(IProtoNewOrderRequest protoNewOrderReq, TakeProfitProtection takeProfitProtection)
        {
            var absoluteTakeProfit = takeProfitProtection.AbsoluteTakeProfit;
            if (absoluteTakeProfit.HasValue)
                protoNewOrderReq.TakeProfit = (double)Math.Round(absoluteTakeProfit.Value, Symbol.DigitsInfo.Digits);
        }

        /// <summary>
        /// Pips mode without a RelativeTakeProfit value sends nothing; a present value is converted
        /// from domain pips with the symbol's digit info.
        /// </summary>
        private void AddRelativeTakeProfit(IProtoNewOrderRequest protoNewOrderReq, TakeProfitProtection takeProfitProtection)
        {
            var relativeTakeProfit = takeProfitProtection.RelativeTakeProfit;
            if (relativeTakeProfit.HasValue)
                protoNewOrderReq.RelativeTakeProfit = relativeTakeProfit.Value.DomainPipsToRelativePips(Symbol.DigitsInfo);
        }

        /// <summary>
        /// A null StopLoss, or any IStopLoss that is neither AbsoluteStopLoss nor RelativeStopLoss,
        /// matches no case and leaves every stop-loss field unset. Both handled kinds also send
        /// their trigger method and their trailing and guaranteed flags.
        /// </summary>
        private void AddStopLossProtectionToRequest(IProtoNewOrderRequest protoNewOrderReq)
        {
            switch (StopLoss)
            {
                case AbsoluteStopLoss absoluteStopLoss:
                    protoNewOrderReq.StopLoss = (double)Math.Round(absoluteStopLoss.Price, Symbol.DigitsInfo.Digits);
                    protoNewOrderReq.StopLossTriggerMethod = absoluteStopLoss.TriggerMethod.ToProto();
                    protoNewOrderReq.TrailingStopLoss = absoluteStopLoss.IsTrailing;
                    protoNewOrderReq.GuaranteedStopLoss = absoluteStopLoss.IsGuaranteed;
                    break;
                case RelativeStopLoss relativeStopLoss:
                    protoNewOrderReq.RelativeStopLoss = relativeStopLoss.Pips.DomainPipsToRelativePips(Symbol.DigitsInfo);
                    protoNewOrderReq.StopLossTriggerMethod = relativeStopLoss.TriggerMethod.ToProto();
                    protoNewOrderReq.TrailingStopLoss = relativeStopLoss.IsTrailing;
                    protoNewOrderReq.GuaranteedStopLoss = relativeStopLoss.IsGuaranteed;
                    break;
            }
        }

        /// <summary>
        /// Keeps the server-assigned order id from the done event so the executed message can
        /// report it.
        /// </summary>
        protected override void PrepareToDoneInvoke(ProtoExecutionEvent executionEvent)
        {
            var protoOrder = executionEvent.Order;
            OrderId = protoOrder.OrderId;
        }

        /// <summary>
        /// Side and order type come from enum names in upper case; for example, Buy and Limit give
        /// BUY and LIMIT. The price shown is the requested Price, not the rounded value that was
        /// sent.
        /// </summary>
        protected override string GetInProgressMessage()
        {
            var messageFormat = MobileStrings.Trading_YourRequestTo_0__1_OrderFor_2_Of_3_At_4_IsBeingPlaced;
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(), OrderType.ToString().ToUpper(), _sizeFormatter.Format(Size, Symbol), SymbolName, Price);
        }

        protected override string GetErrorMessage()
        {
            return this.GetFormattedErrorMessage();
        }

        protected override string GetExecutedMessage()
        {
            var messageFormat = MobileStrings.Trading_Your_0__1_OrderFor_2_Of_3_At_4_WasSuccessfullyPlacedOrderID_5_;
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(), OrderType.ToString().ToUpper(), _sizeFormatter.Format(Size, Symbol), SymbolName, Price, OrderId);
        }

        /// <summary>
        /// Both captions show the requested Price rather than ExecutionPrice.
        /// </summary>
        protected override string GetCompleteCaption()
        {
            return string.Format(MobileStrings.Trading_OrderPlacedAt_0, Price);
        }

        protected override string GetPartialFillCaption()
        {
            return string.Format(MobileStrings.Trading_PartialOrderFilledAt_0, Price);
        }

        protected override string GetPartialFillMessage()
        {
            var messageFormat = MobileStrings.Trading_YourRequestTo_0_1_Of_2_WasPartialyFilledAtVWAP_3_;
            // The partial-fill message shows the requested size and the execution price as the
            // VWAP.
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(), _sizeFormatter.Format(Size, Symbol), SymbolName, ExecutionPrice, _sizeFormatter.Format(ExecutedVolume, Symbol, true));
        }
    }
}
