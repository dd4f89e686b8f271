/*
 * Builds the domain offset record for one opposite deal that a closing deal was matched against.
 * It reads the deal id, the filled volume converted from cents, the execution time from Unix
 * milliseconds, and the execution price cast from double to decimal.
 */
using Common.Domain.Deals;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Server.Translators;
using Common.Domain.Sizes;
using Core.Framework.Extension.Time;
using Core.Connection.Protobuf.Common.Extensions;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IClosingDealOffsetTranslator))]
    public class ClosingDealOffsetTranslator : IClosingDealOffsetTranslator
    {
        public IClosingDealOffset ToDomain(ProtoLightOffsetDeal protoLightOffsetDeal)
        {
            return new ClosingDealOffset(
                protoLightOffsetDeal.DealId,
                protoLightOffsetDeal.FilledVolume.ToMoneyFromCents(),
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoLightOffsetDeal.ExecutionTimestamp),
                (decimal)protoLightOffsetDeal.ExecutionPrice);
        }
    }
}
