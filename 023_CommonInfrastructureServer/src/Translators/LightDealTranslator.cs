/*
 * Turns a server light closing-deal message into a frontend closing deal once its symbol is known.
 * The base translator gets the symbol id from GetSymbolId and a validity check from
 * IsProtoObjectValid, and DoTranslate receives the resolved symbol model. DoTranslate converts
 * timestamps, prices, money fields and optional values. It hands the close-position details to the
 * position-details translator and each offset deal to the offset translator. It then builds the
 * domain deal with the account info and calculation services.
 */
using System.Linq;
using Common.Connection;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.Infrastructure.Extensions;
using Common.Infrastructure.Server.Deals;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Registered as a single shared instance behind the async multi-translator interface for this
    /// proto and domain pair.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IAsyncMultiTranslator<ProtoLightClosingDeal, IFrontendClosingLightDeal>))]
    public class LightDealTranslator : SymbolDependentTranslator<ProtoLightClosingDeal, IFrontendClosingLightDeal>
    {
        private readonly IClosingDealOffsetTranslator _dealOffsetTranslator;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly ILightClosePositionDetailsTranslator _positionDetailsTranslator;
        private readonly IProfitCalculationService _profitCalculationService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LightDealTranslator");

        public LightDealTranslator(ITradingAccountInfo tradingAccountInfo, ISymbolRepository symbolRepository, IProfitCalculationService profitCalculationService, IPipsCalculationService pipsCalculationService, ILightClosePositionDetailsTranslator positionDetailsTranslator, IClosingDealOffsetTranslator dealOffsetTranslator, IServerCommunicator serverCommunicator) :
            base(symbolRepository, serverCommunicator)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _profitCalculationService = profitCalculationService;
            _pipsCalculationService = pipsCalculationService;
            _positionDetailsTranslator = positionDetailsTranslator;
            _dealOffsetTranslator = dealOffsetTranslator;
        }

        protected override IFrontendClosingLightDeal DoTranslate(ProtoLightClosingDeal protoDeal, ISymbol symbolModel)
        {
            var digitsInfo = symbolModel.DigitsInfo;

            var executionTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDeal.ExecutionTimestamp);
            var createTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDeal.CreateTimestamp);

            // Optional fields are checked with ShouldSerialize, so an absent snapshot id becomes
            // null rather than the proto default value.
            var priceSnapshotId = protoDeal.ShouldSerializePriceSnapshotId() ? protoDeal.PriceSnapshotId : (long?)null;

            var protoClosePositionDetails = protoDeal.ClosePositionDetail;

            var traderAccountType = _tradingAccountInfo.TraderAccountType;

            // The account type is read from the current trading account info and passed in, so the
            // close details are translated for that account.
            var closePositionDetails = _positionDetailsTranslator.TryTranslateToDomain(protoClosePositionDetails, symbolModel, traderAccountType);

            decimal? executionPrice = null;
            // The execution price is set only when the server sent one, and is then rounded to the
            // symbol's digits; otherwise it stays null.
            if (protoDeal.ShouldSerializeExecutionPrice())
                executionPrice = digitsInfo.RoundPrice((decimal)protoDeal.ExecutionPrice);
            // Each of the three commission parts is converted with the deal's own money precision.
            var commission = new Commissions(protoDeal.ToMoneyWithPrecision(protoDeal.Commission),
                protoDeal.ToMoneyWithPrecision(protoDeal.IntroducingBrokerCommission),
                protoDeal.ToMoneyWithPrecision(protoDeal.MirroringCommission));

            // Balance is null when the deal carries no close-position detail, because of the
            // null-conditional access.
            var balance = protoDeal.ClosePositionDetail?.ToMoneyWithPrecision(protoDeal.ClosePositionDetail.Balance);

            var baseToUsdConversionRate = (decimal)protoDeal.BaseToUsdConversionRate;

            decimal? marginRate = protoDeal.ShouldSerializeMarginRate()
                ? (decimal)protoDeal.MarginRate
                : (decimal?)null;

            var dealId = protoDeal.DealId;
            var orderId = protoDeal.OrderId;
            var positionId = protoDeal.PositionId;

            var filledVolume = protoDeal.FilledVolume.ToMoneyFromCents();

            var volume = protoDeal.Volume.ToMoneyFromCents();

            var status = protoDeal.DealStatus.ToDealStatus();

            var label = protoDeal.Label;
            var comment = protoDeal.Comment;
            var channel = protoDeal.Channel;

            // The same Commissions instance is passed as the deal's commission and then assigned
            // to UnrealizedCommission in the initializer after construction.
            var unrealizedCommission = commission;
            // The stake is converted only when the server set it, the lot size comes from the
            // symbol model, and offsets are translated last through GetDealOffsets.
            var domainDeal = new FrontendClosingLightDeal(dealId, priceSnapshotId, positionId, orderId, filledVolume, volume, label, comment, channel, 
                _tradingAccountInfo, symbolModel, status, protoDeal.TradeSide.ToTradeSide(), protoDeal.DealType.ToDealType(),
                executionTime, createTime, _profitCalculationService,
                _pipsCalculationService, executionPrice, closePositionDetails, balance, baseToUsdConversionRate, null, protoDeal.Stake.ToMoneyFromCentsIfSpecified(protoDeal.ShouldSerializeStake()), symbolModel.LotSize, marginRate, GetDealOffsets(protoDeal)) {UnrealizedCommission = unrealizedCommission};

            return domainDeal;
        }

        private IClosingDealOffset[] GetDealOffsets(ProtoLightClosingDeal protoDeal)
        {
            // Keeps the server's order of offset deals, producing one domain offset per proto
            // offset. Empty input gives an empty array, although IsProtoObjectValid reports such
            // deals as invalid.
            return protoDeal.OffsetDeals.Select(TranslateDealOffset).ToArray();
        }

        private IClosingDealOffset TranslateDealOffset(ProtoLightOffsetDeal deal)
        {
            return _dealOffsetTranslator.ToDomain(deal);
        }

        protected override long GetSymbolId(ProtoLightClosingDeal protoDeal)
        {
            return protoDeal.SymbolId;
        }

        protected override bool IsProtoObjectValid(ProtoLightClosingDeal proto)
        {
            // A deal is valid only when it carries at least one offset deal. Otherwise the deal id
            // is logged at info level and a general error is logged before returning false.
            if (!proto.OffsetDeals.IsEmpty())
                return true;

            _logger.Info($"Deal #{proto.DealId} came from server without offsets");
            _logger.Error("Invalid deal was received from server");
            return false;
        }
    }
}
