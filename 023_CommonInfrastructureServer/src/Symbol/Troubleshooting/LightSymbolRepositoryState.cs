/*
 * Snapshot of the light symbol repository for troubleshooting, under a fixed name. The symbols are
 * copied eagerly into an array of LightSymbolState, so later repository changes do not alter it,
 * and Count always equals that array's length.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application;
using Common.Domain.Symbols;

namespace Common.Infrastructure.Server.Symbol.Troubleshooting
{
    public class LightSymbolRepositoryState: IServiceState
    {
        public string Name { get; } = "LightSymbolRepository";

        public LightSymbolRepositoryState(bool isReady, IEnumerable<ILightSymbol> lightSymbols)
        {
            IsReady = isReady;
            Symbols = lightSymbols.Select(CreateLightSymbolState).ToArray();
            Count = Symbols.Length;
        }

        public LightSymbolState[] Symbols { get; }
        public int Count { get; }
        public bool IsReady { get; }

        private static LightSymbolState CreateLightSymbolState(ILightSymbol symbol)
        {
            return new LightSymbolState(symbol.Id, symbol.Name, symbol.IsEnabled);
        }
    }
}
