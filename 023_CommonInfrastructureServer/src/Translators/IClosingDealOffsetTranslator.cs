/*
 * Converts a ProtoLightOffsetDeal message into a domain closing-deal offset.
 */
using Common.Domain.Deals;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IClosingDealOffsetTranslator
{
    IClosingDealOffset ToDomain(ProtoLightOffsetDeal protoLightOffsetDeal);
}
