/*
 * Builds domain ClosePositionDetails from a protobuf close-position detail. The symbol and the
 * trader's account type are also inputs to the conversion.
 */
using Common.Domain.Account;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IClosePositionDetailsTranslator
{
    ClosePositionDetails TryTranslateToDomain(ProtoClosePositionDetail protoClosePositionDetail, ISymbol symbol, AccountType accountType);
}
