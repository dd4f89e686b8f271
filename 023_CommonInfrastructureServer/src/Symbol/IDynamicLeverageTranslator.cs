/*
 * Produces a dynamic leverage from either a protobuf leverage message or a get-by-id response.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol
{
    public interface IDynamicLeverageTranslator
    { 
        IDynamicLeverage Translate(ProtoDynamicLeverage proto);
        IDynamicLeverage Translate(ProtoGetDynamicLeverageByIDRes proto);
    }
}
