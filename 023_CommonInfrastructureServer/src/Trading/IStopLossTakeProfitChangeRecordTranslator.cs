/*
 * Converts a protobuf stop-loss/take-profit change record into its domain form, using the given
 * symbol as input to the conversion.
 */
using Common.Domain.NewPositions;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Trading;

public interface IStopLossTakeProfitChangeRecordTranslator
{
    IStopLossTakeProfitChangeRecord ToDomain(ProtoStopLossTakeProfitChangeRecord protoObject, ISymbol symbol);
}
