/*
 * Builds a domain order from a protobuf order message once the symbol it trades is known.
 * DoTranslate reads the nested trade data and the order's own optional fields. Each field whose
 * ShouldSerialize check is false becomes null instead of a zero. Volumes are converted from cents,
 * relative stops to domain pips and timestamps from milliseconds, and everything is then passed to
 * one Order constructor. The static helpers decide the closing and trailing flags, and GetTiF maps
 * time in force with an IOC fallback.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Legacy;
using Common.Domain.Orders;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Protection;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Services;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators.Old;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
	/// <summary>
	/// Registered as a single instance under both the order-specific interface and the generic
	/// async multi-translator, so both lookups reach the same object.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IProtoOrderToOrderTranslator), typeof (IAsyncMultiTranslator<ProtoOrder, IOrder>))]
	public class ProtoOrderToOrderTranslator : SymbolDependentTranslator<ProtoOrder, IOrder>, IProtoOrderToOrderTranslator
    {
        #region Fields

		private readonly IPipsCalculationService _pipsCalculationService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        #endregion

        #region Ctor

        /// <summary>
        /// The account info and pips service are only handed to each Order created, while the
        /// symbol repository and communicator go to the base translator.
        /// </summary>
        public ProtoOrderToOrderTranslator(
            ITradingAccountInfo tradingAccountInfo, IPipsCalculationService pipsCalculationService, 
            ISymbolRepository symbolRepository, IServerCommunicator serverCommunicator) 
            : base(symbolRepository, serverCommunicator)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _pipsCalculationService = pipsCalculationService;
        }

        #endregion

        #region Overrides of BaseTranslator<ProtoOrder,IOrder>

        /// <summary>
        /// The symbol id comes from the nested trade data, the same block DoTranslate reads side,
        /// volume and timestamps from.
        /// </summary>
        protected override long GetSymbolId(ProtoOrder proto) => proto.TradeData.SymbolId;

        protected override IOrder DoTranslate(ProtoOrder protoOrder, ISymbol symbolModel)
        {
            var data = protoOrder.TradeData;
            // An absent expiration stays null rather than becoming the time for zero milliseconds.
            var expirationTime = protoOrder.ShouldSerializeExpirationTimestamp()
                ? protoOrder.ExpirationTimestamp.GetDateTimeFromMilliseconds()
                : (DateTime?)null;
            // Absolute stop loss and take profit stay double here and are cast to decimal only
            // when passed to the constructor, so absent values remain null.
            var sl = protoOrder.ShouldSerializeStopLoss() ? protoOrder.StopLoss : (double?)null;
            var tp = protoOrder.ShouldSerializeTakeProfit() ? protoOrder.TakeProfit : (double?)null;

            double? entryPrice = protoOrder.ShouldSerializeExecutionPrice() ? protoOrder.ExecutionPrice : (double?)null;
            decimal? filledVolume = protoOrder.ShouldSerializeExecutedVolume()? protoOrder.ExecutedVolume.ToMoneyFromCents() : (decimal?)null;

            var command = ProtoTradeCommandTranslator.GetTradeCommand(data.TradeSide, protoOrder.OrderType);

            // Because && binds tighter than ||, a position id is kept when some volume has filled
            // or the order closes a position. Example: filled volume 0 on a non-closing order
            // gives null, while any fill above zero keeps the id.
            var positionId = (filledVolume != null && filledVolume > 0 || IsClosingOrder(protoOrder)) ? (long?)protoOrder.PositionId : null;

            // The entry price from the extension is preferred; when it is 0 and an execution price
            // is present, that price is used instead. Example: extension 0 and execution 1.2345
            // gives 1.2345, and with no execution price it stays 0.
            var averageFillPrice = (decimal)protoOrder.GetEntryPrice();
            if (averageFillPrice == 0 && entryPrice != null)
            {
                averageFillPrice = (decimal) entryPrice.Value;
            }

            // Relative stops arrive as integers and are turned into domain pips with the symbol's
            // digits, so 500 with a pip size of 0.0001 becomes 50 pips.
            var relativeStopLoss = protoOrder.ShouldSerializeRelativeStopLoss()
                    ? protoOrder.RelativeStopLoss.RelativePipsToDomainPips(symbolModel.DigitsInfo)
                    : (decimal?)null;
            var relativeTakeProfit = protoOrder.ShouldSerializeRelativeTakeProfit()
                    ? protoOrder.RelativeTakeProfit.RelativePipsToDomainPips(symbolModel.DigitsInfo)
                    : (decimal?)null;

            // A close timestamp of 0 means none was set and yields null. Any other value is
            // converted from milliseconds and passed right after the proto's own last-update time
            // in the constructor.
            var expirationTimestamp = data.CloseTimestamp;
            var utcLastUpdateDate = expirationTimestamp != 0
                ? expirationTimestamp.GetDateTimeFromMilliseconds()
                : (DateTime?)null;
            var stopTriggerMethod = protoOrder.ShouldSerializeStopTriggerMethod() ? protoOrder.StopTriggerMethod.ToDomain() : (OrderTriggerMethod?) null;
            var stopLossTriggerMethod = protoOrder.ShouldSerializeStopLossTriggerMethod() ? protoOrder.StopLossTriggerMethod.ToDomain() : (OrderTriggerMethod?)null;

            // Stake is optional, but quantity always comes from the trade volume, so an order
            // without a stake still has a quantity.
            var stake = data.ShouldSerializeStake() ? data.Stake.ToMoneyFromCents() : (decimal?) null;
            var quantity = data.Volume.ToMoneyFromCents();

            // Slippage points are converted with the symbol digits only when present, and
            // guaranteed stop loss needs both the flag and its ShouldSerialize check to be true.
            // PositionId is set after construction from the value worked out above.
            var order = new Order(_pipsCalculationService, protoOrder.OrderId, _tradingAccountInfo, symbolModel, filledVolume,
                quantity, stake, data.OpenTimestamp.GetDateTimeFromMilliseconds(), averageFillPrice,
                entryPrice == null ? (decimal?) null : (decimal)entryPrice.Value,
                tp == null ? (decimal?) null : (decimal)tp.Value,
                sl == null ? (decimal?) null : (decimal)sl.Value, relativeTakeProfit, relativeStopLoss, command,
                protoOrder.TradeData.TradeSide.ToTradeSide(), protoOrder.ToOrderType(), expirationTime, data.Label, protoOrder.OrderStatus.ToDomain(),
                protoOrder.UtcLastUpdateTimestamp.GetDateTimeFromMilliseconds(),
                utcLastUpdateDate, protoOrder.TradeData.Comment, protoOrder.TradeData.Channel, protoOrder.ClientOrderId, protoOrder.ClientToken,
                protoOrder.ShouldSerializeSlippageInPoints()
                    ? protoOrder.SlippageInPoints.ToMarketRangePips(symbolModel.DigitsInfo) : (decimal?)null,
                GetTiF(protoOrder.TimeInForce), IsClosingOrder(protoOrder), GetIsStopLossTrailing(protoOrder), stopTriggerMethod, stopLossTriggerMethod,
                data.GuaranteedStopLoss && data.ShouldSerializeGuaranteedStopLoss())
            {
                PositionId = positionId
            };

			return order;
        }

		/// <summary>
		/// True only when the field is present and set; an absent field counts as not closing.
		/// </summary>
		private static bool IsClosingOrder(ProtoOrder protoOrder)
		{
			return protoOrder.ShouldSerializeClosingOrder() && protoOrder.ClosingOrder;
		}

        /// <summary>
        /// Trailing needs the flag to be present and true, plus some stop loss, either absolute or
        /// relative. A trailing flag on an order with no stop loss gives false.
        /// </summary>
        private static bool GetIsStopLossTrailing(ProtoOrder protoOrder)
        {
            return protoOrder.TrailingStopLoss && protoOrder.ShouldSerializeTrailingStopLoss() &&
                   (
                       protoOrder.ShouldSerializeStopLoss()
                       || protoOrder.ShouldSerializeRelativeStopLoss()
                   );
        }

        #endregion

        /// <summary>
        /// Maps the five protobuf time-in-force values one to one. Anything else goes to the shared
        /// unknown-enum helper with IOC as the fallback and this class's name.
        /// </summary>
        private OrderTimeInForce GetTiF(ProtoTimeInForce timeInForce)
        {
            switch (timeInForce)
            {
                case ProtoTimeInForce.GoodTillCancel:
                    return OrderTimeInForce.GTC;
                case ProtoTimeInForce.GoodTillDate:
                    return OrderTimeInForce.GTD;
                case ProtoTimeInForce.ImmediateOrCancel:
                    return OrderTimeInForce.IOC;
                case ProtoTimeInForce.FillOrKill:
                    return OrderTimeInForce.FOK;
                case ProtoTimeInForce.GoodTillTime:
                    return OrderTimeInForce.GTT;
                default:
                    return UnknownEnumHelper.HandleUnknownEnumValue(timeInForce, OrderTimeInForce.IOC,
                        nameof(ProtoOrderToOrderTranslator));
            }
        }
    }
}
