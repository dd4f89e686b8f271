/*
 * Turns an aggregate of a closing deal and its offset deals into the lighter closing-deal message,
 * which nests lighter offset-deal entries. Fields in object initializers are always copied;
 * optional fields are copied only when the source's ShouldSerialize method reports them present,
 * so a field absent on the source is not given a default on the light copy. The close position
 * detail is converted the same way when it exists.
 */
using System.Linq;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Deals.Caching
{
    [Export(InstanceKind.Single, typeof(IProtoDealToLightDealTranslator))]
    public class ProtoDealToLightDealTranslator : IProtoDealToLightDealTranslator
    {
        /// <summary>
        /// The closing deal is converted first, then each offset deal is appended in the
        /// aggregate's order.
        /// </summary>
        public ProtoLightClosingDeal ConvertTo(AggregatedProtoDeals source)
        {
            var closingDeal = ConvertToLightDeal(source.ClosingDeal);
            // Select is lazy; the conversions run when AddRange enumerates them.
            var offsetDeals = source.OffsetDeals.Select(ConvertToLightDealOffset);
            closingDeal.OffsetDeals.AddRange(offsetDeals);
            return closingDeal;
        }

        /// <summary>
        /// Offset entries keep only identity, time, volume and, when present, price; all other
        /// fields of the offsetting deal are dropped.
        /// </summary>
        private static ProtoLightOffsetDeal ConvertToLightDealOffset(ProtoDeal offsettingDeal)
        {
            var result = new ProtoLightOffsetDeal
            {
                ExecutionTimestamp = offsettingDeal.ExecutionTimestamp,
                FilledVolume = offsettingDeal.FilledVolume,
                DealId = offsettingDeal.DealId
            };
            // An offsetting deal without a price gives an entry whose price is never assigned.
            if (offsettingDeal.ShouldSerializeExecutionPrice())
            {
                result.ExecutionPrice = offsettingDeal.ExecutionPrice;
            }
            return result;
        }

        /// <summary>
        /// Every field in the initializer is copied unconditionally; the guarded fields below
        /// follow the presence rule, and the close position detail is converted only when the
        /// source has one.
        /// </summary>
        private static ProtoLightClosingDeal ConvertToLightDeal(ProtoDeal protoDeal)
        {
            var lightDeal = new ProtoLightClosingDeal
            {
                DealId = protoDeal.DealId,
                DealStatus = protoDeal.DealStatus,
                DealType = protoDeal.DealType,
                TradeSide = protoDeal.TradeSide,
                OrderId = protoDeal.OrderId,
                PositionId = protoDeal.PositionId,
                SymbolId = protoDeal.SymbolId,
                Volume = protoDeal.Volume,
                FilledVolume = protoDeal.FilledVolume,
                CreateTimestamp = protoDeal.CreateTimestamp,
                ExecutionTimestamp = protoDeal.ExecutionTimestamp
            };
            // For example, a deal whose commission was never set yields a light deal on which
            // Commission is never assigned, while a set commission is carried over unchanged.
            if (protoDeal.ShouldSerializeBaseToUsdConversionRate())
            {
                lightDeal.BaseToUsdConversionRate = protoDeal.BaseToUsdConversionRate;
            }
            if (protoDeal.ShouldSerializeChannel())
            {
                lightDeal.Channel = protoDeal.Channel;
            }
            if (protoDeal.ShouldSerializeComment())
            {
                lightDeal.Comment = protoDeal.Comment;
            }
            if (protoDeal.ShouldSerializeCommission())
            {
                lightDeal.Commission = protoDeal.Commission;
            }
            if (protoDeal.ShouldSerializeExecutionPrice())
            {
                lightDeal.ExecutionPrice = protoDeal.ExecutionPrice;
            }
            if (protoDeal.ShouldSerializeIntroducingBrokerCommission())
            {
                lightDeal.IntroducingBrokerCommission = protoDeal.IntroducingBrokerCommission;
            }
            if (protoDeal.ShouldSerializeLabel())
            {
                lightDeal.Label = protoDeal.Label;
            }
            if (protoDeal.ShouldSerializeLotSize())
            {
                lightDeal.LotSize = protoDeal.LotSize;
            }
            if (protoDeal.ShouldSerializeMirroringCommission())
            {
                lightDeal.MirroringCommission = protoDeal.MirroringCommission;
            }
            if (protoDeal.ShouldSerializePriceSnapshotId())
            {
                lightDeal.PriceSnapshotId = protoDeal.PriceSnapshotId;
            }
            if (protoDeal.ShouldSerializeStake())
            {
                lightDeal.Stake = protoDeal.Stake;
            }
            // A null detail leaves the light deal's detail unassigned.
            if (protoDeal.ClosePositionDetail != null)
            {
                lightDeal.ClosePositionDetail = ConvertClosePositionDetails(protoDeal.ClosePositionDetail);
            }
            return lightDeal;
        }

        /// <summary>
        /// Entry price, profit, swap, commission and balance are always copied; the remaining nine
        /// fields each copy only when present on the source.
        /// </summary>
        private static ProtoLightClosePositionDetail ConvertClosePositionDetails(ProtoClosePositionDetail closePositionDetail)
        {
            var detail = new ProtoLightClosePositionDetail
            {
                EntryPrice = closePositionDetail.EntryPrice,
                Profit = closePositionDetail.Profit,
                Swap = closePositionDetail.Swap,
                Commission = closePositionDetail.Commission,
                Balance = closePositionDetail.Balance
            };
            if (closePositionDetail.ShouldSerializeQuoteToDepositConversionRate())
            {
                detail.QuoteToDepositConversionRate = closePositionDetail.QuoteToDepositConversionRate;
            }
            if (closePositionDetail.ShouldSerializeClosedVolume())
            {
                detail.ClosedVolume = closePositionDetail.ClosedVolume;
            }
            if (closePositionDetail.ShouldSerializeBalanceVersion())
            {
                detail.BalanceVersion = closePositionDetail.BalanceVersion;
            }
            if (closePositionDetail.ShouldSerializeIntroducingBrokerCommission())
            {
                detail.IntroducingBrokerCommission = closePositionDetail.IntroducingBrokerCommission;
            }
            if (closePositionDetail.ShouldSerializeMirroringCommission())
            {
                detail.MirroringCommission = closePositionDetail.MirroringCommission;
            }
            if (closePositionDetail.ShouldSerializeMinEquity())
            {
                detail.MinEquity = closePositionDetail.MinEquity;
            }
            if (closePositionDetail.ShouldSerializeMaxEquity())
            {
                detail.MaxEquity = closePositionDetail.MaxEquity;
            }
            if (closePositionDetail.ShouldSerializeOffsetDealTimestamp())
            {
                detail.OffsetDealTimestamp = closePositionDetail.OffsetDealTimestamp;
            }
            if (closePositionDetail.ShouldSerializeMoneyDigits())
            {
                detail.MoneyDigits = closePositionDetail.MoneyDigits;
            }
            return detail;
        }
    }
}
