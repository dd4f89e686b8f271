/*
 * Converts optional protobuf close-position details into a light domain model, returning null when
 * none were sent. Money amounts use the proto's own precision, optional equity bounds stay unset
 * when absent, and the offset deal time is read from Unix milliseconds. The closed size depends on
 * the account type: spread-betting accounts size by stake, others by volume and the symbol's lot
 * size. A spread-betting detail without a stake is still translated with a zero stake, but it is
 * logged first.
 */
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Account;
using Common.Domain.Sizes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(ILightClosePositionDetailsTranslator))]
    public class LightClosePositionDetailsTranslator : ILightClosePositionDetailsTranslator
    {
        public LightClosePositionDetails TryTranslateToDomain(ProtoLightClosePositionDetail protoClosePositionDetail,
            ISymbol symbolModel, AccountType traderAccountType)
        {
            if (protoClosePositionDetail == null)
            {
                return null;
            }

            var commission = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Commission);
            var grossProfit = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Profit);
            var swap = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.Swap);
            var entryPrice = (decimal) protoClosePositionDetail.EntryPrice;
            // The proto's quote-to-deposit conversion rate is the value passed on as the model's
            // conversion-rate argument.
            var baseToUsdConversionRate = (decimal) protoClosePositionDetail.QuoteToDepositConversionRate;
            var mirroringCommission = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.MirroringCommission);
            var introducingBrokerCommission = protoClosePositionDetail.ToMoneyWithPrecision(protoClosePositionDetail.IntroducingBrokerCommission);
            var minEquity = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(protoClosePositionDetail.MinEquity, protoClosePositionDetail.ShouldSerializeMinEquity());
            var maxEquity = protoClosePositionDetail.ToMoneyWithPrecisionIfSpecified(protoClosePositionDetail.MaxEquity, protoClosePositionDetail.ShouldSerializeMaxEquity());
            var offsetDealTimestamp = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoClosePositionDetail.OffsetDealTimestamp);
            var closedVolume = protoClosePositionDetail.ClosedVolume.ToMoneyFromCents();
            // An unset stake becomes 0 through GetValueOrDefault, so the stake used for sizing is
            // never null.
            var closedStake = protoClosePositionDetail.ClosedStake.ToMoneyFromCentsIfSpecified(protoClosePositionDetail.ShouldSerializeClosedStake()).GetValueOrDefault();
            // For example, on a spread-betting account with no stake sent, the size is a stake of
            // 0 even when ClosedVolume is non-zero.
            var closedSize = traderAccountType == AccountType.SpreadBetting
                ? Size.FromStake(closedStake)
                : Size.FromVolume(closedVolume, symbolModel.LotSize);

            // Reporting runs after every value is computed and does not stop or change the
            // translation.
            ReportAboutInvalidStakeIfNeeded(protoClosePositionDetail,
                                            traderAccountType,
                                            offsetDealTimestamp);

            return new LightClosePositionDetails(commission, 
                                                 swap, 
                                                 grossProfit, 
                                                 closedSize, 
                                                 entryPrice, 
                                                 baseToUsdConversionRate, 
                                                 mirroringCommission, 
                                                 introducingBrokerCommission, 
                                                 minEquity, 
                                                 maxEquity, 
                                                 offsetDealTimestamp);
        }

        private static void ReportAboutInvalidStakeIfNeeded(ProtoLightClosePositionDetail protoClosePositionDetail,
                                                            AccountType traderAccountType,
                                                            System.DateTime positionOpenTime)
        {
            // Only spread-betting accounts that lack a stake are reported; every other case
            // returns at once.
            if (traderAccountType != AccountType.SpreadBetting ||
                protoClosePositionDetail.ShouldSerializeClosedStake())
            {
                return;
            }

            // The value logged under the positionOpenTime label is the offset deal timestamp
            // passed in by the caller.
            _logger.Info($"There stake is not specified for the deal with positionOpenTime = {positionOpenTime}");
            _logger.Error("The stake is onot specified for the deal in SpreadBetting account");
        }

        /// <summary>
        /// A single class-wide logger, which the static reporting method above needs because it has
        /// no instance.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LightClosePositionDetailsTranslator");
    }
}
