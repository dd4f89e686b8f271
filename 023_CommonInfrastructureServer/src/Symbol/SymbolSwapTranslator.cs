/*
 * Maps the swap fields of a raw symbol to a domain swap value. The long and short swaps are cast
 * to decimal. The two three-day rollover fields are converted to nullable days of the week.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Core.Connection.Protobuf.Server.Extensions;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(ISymbolSwapTranslator))]
    public class SymbolSwapTranslator : ISymbolSwapTranslator
    {
        public SymbolSwap Translate(ProtoSymbol protoSymbol)
        {
            return new SymbolSwap(
                (decimal)protoSymbol.SwapLong,
                (decimal)protoSymbol.SwapShort,
                protoSymbol.SwapRollover3Days.ToNullableDayOfWeek(),
                protoSymbol.RolloverCommission3Days.ToNullableDayOfWeek());
        }
    }
}
