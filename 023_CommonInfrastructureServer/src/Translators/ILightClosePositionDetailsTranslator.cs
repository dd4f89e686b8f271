/*
 * Light form of the close-position translator. It converts a ProtoLightClosePositionDetail into
 * LightClosePositionDetails, using the symbol model and the trader's account type alongside the
 * message.
 */
using Common.Domain.Account;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface ILightClosePositionDetailsTranslator
{
    LightClosePositionDetails TryTranslateToDomain(ProtoLightClosePositionDetail protoClosePositionDetail, ISymbol symbolModel, AccountType traderAccountType);
}
