using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Exchangers;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Protection;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Registered as a single instance under the position translator interface only.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProtoPositionToPositionTranslator))]
    public class ProtoPositionToPositionTranslator : SymbolDependentTranslator<ProtoPosition, IPosition>,
        IProtoPositionToPositionTranslator
    {
        #region Fields

        private readonly ITradingAccountInfo _accountInfo;
        private readonly IDepositDeferExchangerWrapperFactory _traderDeferExchangerFactory;

        #endregion

        #region Ctor

        public ProtoPositionToPositionTranslator(
            ITradingAccountInfo accountInfo,
            IDepositDeferExchangerWrapperFactory traderDeferExchangerFactory,
            ISymbolRepository symbolRepository, IServerCommunicator serverCommunicator)
            : base(symbolRepository, serverCommunicator)
        {
            _accountInfo = accountInfo;
            _traderDeferExchangerFactory = traderDeferExchangerFactory;
        }

        #endregion

        #region IProtoPositionToPositionTranslator implementation

        /// <summary>
        /// Absolute take profit and stop loss are cast straight to decimal; unlike the order
        /// translator, no relative stops are read.
        /// </summary>
        public IPosition ToDomain(ProtoPosition protoPosition, ISymbol symbolModel)
        {
            var data = protoPosition.TradeData;
            var takeprofit = protoPosition.ShouldSerializeTakeProfit() ? (decimal?)protoPosition.TakeProfit : null;
            var stoploss = protoPosition.ShouldSerializeStopLoss() ? (decimal?)protoPosition.StopLoss : null;
            var openTime = data.OpenTimestamp.GetDateTimeFromMilliseconds();
            var price = (decimal) protoPosition.Price;
            var stopLossTriggerMethod = protoPosition.ShouldSerializeStopLossTriggerMethod() ? protoPosition.StopLossTriggerMethod.ToDomain() : (OrderTriggerMethod?)null;

            // Volume is always read, even when the size comes from the stake, and is passed to the
            // constructor alongside both stake and size.
            var volume = data.Volume.ToMoneyFromCents();
            decimal? stake = null;
            Size size;
            // The stake decides the size when present: a stake-based position gets Size.FromStake,
            // and any other uses volume with the symbol's lot size.
            if (data.ShouldSerializeStake())
            {
                stake = data.Stake.ToMoneyFromCents();
                size = Size.FromStake(stake.Value);
            }
            else
            {
                size = Size.FromVolume(volume, symbolModel.LotSize);
            }

	        // Commission, margin, swap and both extra commissions go through the proto's precision
	        // conversion. Trailing stop loss counts only when an absolute stop loss is present,
	        // and guaranteed stop loss needs both the flag and its presence check.
	        var position = new Position(_accountInfo, symbolModel,
		        protoPosition.PositionId,
		        data.TradeSide.ToTradeSide(),
		        volume,
		        stake,
		        size,
		        protoPosition.ToMoneyWithPrecision(protoPosition.Commission),
		        data.Label,
		        openTime,
		        protoPosition.ToMoneyWithPrecision(protoPosition.UsedMargin),
		        price,
		        stoploss,
		        takeprofit,
		        protoPosition.ToMoneyWithPrecision(protoPosition.Swap),
		        (decimal) protoPosition.MarginRate,
		        protoPosition.UtcLastUpdateTimestamp.GetDateTimeFromMilliseconds(),
		        data.Channel,
		        data.Comment,
		        GetStatus(data),
		        protoPosition.ToMoneyWithPrecision(protoPosition.IntroducingBrokerCommission),
		        protoPosition.ToMoneyWithPrecision(protoPosition.MirroringCommission),
		        protoPosition.TrailingStopLoss && protoPosition.ShouldSerializeStopLoss(), stopLossTriggerMethod, _traderDeferExchangerFactory,
		        data.GuaranteedStopLoss && data.ShouldSerializeGuaranteedStopLoss());

	        return position;
        }

        #endregion

        #region Overriden methods

        protected override IPosition DoTranslate(ProtoPosition proto, ISymbol symbolModel)
        {
            return ToDomain(proto, symbolModel);
        }

        protected override long GetSymbolId(ProtoPosition proto)
        {
            return proto.TradeData.SymbolId;
        }

        #endregion

        #region Static members

        /// <summary>
        /// Status derives from raw volume alone: 0 or a negative value means Closed, so a position
        /// sent with volume 0 is Closed, and anything above 0 means Open.
        /// </summary>
        private static PositionStatus GetStatus(ProtoTradeData tradeData)
        {
            if (tradeData.Volume <= 0)
                return PositionStatus.Closed;

            return PositionStatus.Open;
        }

        #endregion
    }
}
