/*
 * Represents a request to amend an existing pending order, and supplies the base command with the
 * server request and the status texts. The constructor stores the new values and compares them
 * once against the original order, recording which fields changed. Those flags stay fixed for the
 * life of the command and feed ModifiedFields, which selects both the success text and the
 * nothing-to-change error. GetOrderRequest then builds a ProtoAmendOrderReq from the order id, the
 * channel and whichever optional values were supplied. It places the price by order type and adds
 * stop loss and take profit through the private helpers.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Modify;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Trading.Create;
using Common.Infrastructure.Server.Trading.MessageBuilding;
using Common.Infrastructure.Server.Trading.Protection;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Time;
using Mobile.LocalizedStrings;
using Common.Domain.Protection;
using Common.Infrastructure.Server.Translators;

namespace Common.Infrastructure.Server.Trading.Modify
{
    public class ModifyOrderCommand : PendingOrderCommandBase, IModifyOrderCommand
    {
        private readonly string _channel;
        private readonly bool _isEntryPriceChanged;
        private readonly bool _isExpirationDateChanged;
        private readonly bool _isStakeChanged;
        private readonly bool _isStopLossChanged;
        private readonly bool _isTakeProfitChanged;
        private readonly bool _isVolumeChanged;
        private readonly IOrder _originalOrder;
        /// <summary>
        /// The new size; null leaves size out of the request and sets neither size flag.
        /// </summary>
        private readonly Size? _size;
        private readonly decimal? _slippageInPips;
        private readonly OrderTriggerMethod? _stopTriggerMethod;

        public ModifyOrderCommand(string channel, IOrder originalOrder, ISymbol symbol,
            Size? size, decimal? price, DateTime? expirationDate,
            ICommunicator communicator, ITradingPreconditionService tradingPreconditionService,
            OrderTriggerMethod? stopTriggerMethod,
            IStopLoss? stopLoss, TakeProfitProtection? takeProfitProtection,
            decimal? slippageInPips, ICompareProtectionService compareProtectionService)
            : base(symbol, communicator, tradingPreconditionService)
        {
            _channel = channel;
            _originalOrder = originalOrder;
            _size = size;
            TakeProfitProtection = takeProfitProtection;

            Price = price;
            ExpirationDate = expirationDate;
            _stopTriggerMethod = stopTriggerMethod;
            StopLoss = stopLoss;
            _slippageInPips = slippageInPips;

            // Lifted nullable comparison: any differing value counts as a change, and so does a
            // null new price against a set original entry price.
            _isEntryPriceChanged = _originalOrder.EntryPrice != Price;

            var originalOrderExpireDate = _originalOrder.ExpireDate;
            // Same nullable comparison: passing null for an order that has an expiry marks the
            // expiration as changed.
            _isExpirationDateChanged = originalOrderExpireDate != ExpirationDate;

            // Only one size flag is ever computed, chosen by the new size's kind. For example, a
            // stake-kind size compares stakes and leaves the volume flag false even if the volumes
            // differ.
            if (_size != null)
            {
                if (_size.Kind == DomainSizeKind.Stake)
                    _isStakeChanged = _originalOrder.SubmittedSize.Stake != _size.Stake;
                else
                    _isVolumeChanged = _originalOrder.SubmittedSize.Volume != _size.Volume;
            }

            // Protection equality is delegated to the compare service, which receives the new
            // value and the whole original order.
            _isStopLossChanged = !compareProtectionService.IsStopLossEqual(StopLoss, _originalOrder);
            _isTakeProfitChanged = !compareProtectionService.IsTakeProfitEqual(TakeProfitProtection, _originalOrder);
        }

        /// <summary>
        /// Tells the base class which execution type marks this command as done: an order replace.
        /// </summary>
        protected override ProtoExecutionType ExpectedExecutionTypeForInvokeDone =>
            ProtoExecutionType.OrderReplaced;

        public string MethodName => "ModifyOrder";

        public IStopLoss? StopLoss { get; }

        public TakeProfitProtection? TakeProfitProtection { get; }

        /// <summary>
        /// Builds a new value from the six change flags on every read, in the order stop loss, take
        /// profit, entry price, expiration, volume, stake. With nothing changed it equals the
        /// default value, which GetErrorMessageEx tests.
        /// </summary>
        public ModifiedOrderFields ModifiedFields
        {
            get
            {
                return new ModifiedOrderFields(_isStopLossChanged, _isTakeProfitChanged, _isEntryPriceChanged, 
                    _isExpirationDateChanged, _isVolumeChanged, _isStakeChanged);
            }
        }

        public long OrderId => _originalOrder.Id;
        public decimal? Price { get; }
        public DateTime? ExpirationDate { get; }

        /// <summary>
        /// Stop loss is written first, then take profit; each helper leaves the request untouched
        /// when its protection is absent.
        /// </summary>
        private void AddProtectionToOrderRequest(IProtoAmendOrderRequest request)
        {
            AddStopLossProtectionToRequest(request);
            AddTakeProfitProtectionToRequest(request);
        }

        private void AddTakeProfitProtectionToRequest(IProtoAmendOrderRequest protoNewOrderReq)
        {
            if (TakeProfitProtection.HasValue)
            {
                var takeProfitProtection = TakeProfitProtection.Value;

                // Pips mode sends a distance relative to the price, and Price mode sends an
                // absolute level. Any other mode throws ArgumentOutOfRangeException, which aborts
                // building the request.
                if (takeProfitProtection.PriceMode == ProtectionMode.Pips)
                {
                    AddRelativeTakeProfit(protoNewOrderReq, takeProfitProtection);
                }
                else if (takeProfitProtection.PriceMode == ProtectionMode.Price)
                {
                    AddAbsoluteTakeProfit(protoNewOrderReq, takeProfitProtection);
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Rounds the absolute level to the symbol's digits before the cast to double; for example,
        /// 1.234567 with 5 digits is sent as 1.23457. A missing level writes nothing.
        /// </summary>
        private void AddAbsoluteTakeProfit(IProtoAmendOrderRequest protoNewOrderReq, TakeProfitProtection takeProfitProtection)
        {
            var absoluteTakeProfit = takeProfitProtection.AbsoluteTakeProfit;
            if (absoluteTakeProfit.HasValue)
            {
                protoNewOrderReq.TakeProfit = (double)Math.Round(absoluteTakeProfit.Value, Symbol.DigitsInfo.Digits);
            }
        }

        /// <summary>
        /// Converts domain pips to the protocol's relative units using the symbol's digit info; a
        /// missing value writes nothing.
        /// </summary>
        private void AddRelativeTakeProfit(IProtoAmendOrderRequest protoNewOrderReq, TakeProfitProtection takeProfitProtection)
        {
            var relativePips = takeProfitProtection.RelativeTakeProfit;
            if (relativePips.HasValue)
            {
                protoNewOrderReq.RelativeTakeProfit = relativePips.Value.DomainPipsToRelativePips(Symbol.DigitsInfo);
            }
        }

        private void AddStopLossProtectionToRequest(IProtoAmendOrderRequest protoNewOrderReq)
        {
            // Type switch on the stop loss. Null, or any type other than the two handled here,
            // writes no stop loss fields. Both handled cases also send the trigger method and the
            // trailing and guaranteed flags.
            switch (StopLoss)
            {
                case AbsoluteStopLoss absoluteStopLoss:
                    protoNewOrderReq.StopLoss = (double)Math.Round(absoluteStopLoss.Price, Symbol.DigitsInfo.Digits);
                    protoNewOrderReq.StopLossTriggerMethod = absoluteStopLoss.TriggerMethod.ToProto();
                    protoNewOrderReq.TrailingStopLoss = absoluteStopLoss.IsTrailing;
                    protoNewOrderReq.GuaranteedStopLoss = absoluteStopLoss.IsGuaranteed;
                    break;
                case RelativeStopLoss relativeStopLoss:
                    protoNewOrderReq.RelativeStopLoss =
                        relativeStopLoss.Pips.DomainPipsToRelativePips(Symbol.DigitsInfo);
                    protoNewOrderReq.StopLossTriggerMethod = relativeStopLoss.TriggerMethod.ToProto();
                    protoNewOrderReq.TrailingStopLoss = relativeStopLoss.IsTrailing;
                    protoNewOrderReq.GuaranteedStopLoss = relativeStopLoss.IsGuaranteed;
                    break;
            }
        }

        protected override object GetOrderRequest()
        {
            // The order type comes from the original order and decides which request field
            // receives the new price.
            OrderType domainOrderType = _originalOrder.OrderType;
            var protoOrderType = domainOrderType.ToProtoOrderType();

            ProtoAmendOrderReq protoNewOrderReq = new ProtoAmendOrderReq();

            protoNewOrderReq.OrderId = OrderId;
            protoNewOrderReq.Channel = _channel;

            // Stake and volume are mutually exclusive in the request, chosen by the size kind just
            // as in the constructor.
            if (_size != null)
            {
                if (_size.Kind == DomainSizeKind.Stake)
                    protoNewOrderReq.Stake = _size.Stake.ToProtoMoney();
                else
                    protoNewOrderReq.Volume = _size.Volume.ToProtoMoney();
            }

            if (ExpirationDate.HasValue)
            {
                // Expiration is sent as milliseconds since the Unix epoch.
                protoNewOrderReq.ExpirationTimestamp =
                    UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(ExpirationDate.Value);
            }

            // Limit orders carry the new price as LimitPrice, while stop and stop-limit orders
            // carry it as StopPrice below. Any other type sends no price, even when one was given.
            if (protoOrderType == ProtoOrderType.Limit)
            {
                if (Price.HasValue)
                {
                    protoNewOrderReq.LimitPrice = (double)Math.Round(Price.Value, Symbol.DigitsInfo.Digits);
                }
            }

            if (protoOrderType == ProtoOrderType.Stop || protoOrderType == ProtoOrderType.StopLimit)
            {
                if (Price.HasValue)
                {
                    protoNewOrderReq.StopPrice = (double)Math.Round(Price.Value, Symbol.DigitsInfo.Digits);
                }
            }

            AddProtectionToOrderRequest(protoNewOrderReq);

            if (_stopTriggerMethod.HasValue)
            {
                protoNewOrderReq.StopTriggerMethod = _stopTriggerMethod.Value.ToProto();
            }

            if (_slippageInPips.HasValue)
            {
                // Slippage in pips is converted to market-range points with the symbol's digits,
                // then truncated to int by the cast.
                protoNewOrderReq.SlippageInPoints = (int)_slippageInPips.Value.ToMarketRangePoints(Symbol.DigitsInfo);
            }

            // Trailing stop orders are always sent as good till cancel.
            if (domainOrderType == OrderType.TrailingStop)
            {
                protoNewOrderReq.TimeInForce = ProtoTimeInForce.GoodTillCancel;
            }

            return protoNewOrderReq;
        }

        protected override string GetInProgressMessage() =>
            string.Format(MobileStrings.Trading_ModifyingYourOrderWithID_0, OrderId);

        /// <summary>
        /// The text from GetErrorMessageEx is passed through string.Format once more, with the
        /// order id as the argument.
        /// </summary>
        protected override string GetErrorMessage() => string.Format(GetErrorMessageEx(), OrderId);

        private string GetErrorMessageEx() 
        {
            // A default ModifiedOrderFields has every flag false, so this branch reports that no
            // field differs from the original order, in place of the server error.
            if (ModifiedFields.Equals(default(ModifiedOrderFields)))
                return MobileStrings.ModifyOrderCommand_NothingToChange;
            else
                return string.Format(MobileStrings.Trading_YourRequestToModifyOrderOID_0_FailedWithError_1_, OrderId, ServerErrorMessage);
        }

        protected override string GetExecutedMessage() => this.GetExecutedMessageEx();

        protected override string GetInProgressCaption() => MobileStrings.Trading_OrderModification;

        protected override string GetCompleteCaption() => string.Format(MobileStrings.Trading_OrderModified);
    }
}
