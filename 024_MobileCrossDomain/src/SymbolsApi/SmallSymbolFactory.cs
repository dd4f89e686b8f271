/*
 * Creates SmallSymbol instances that all share the positions provider and safe-execute service
 * given here. A new symbol has no Info and NaN quotes until Info is assigned and SetBidAsk is
 * called.
 */
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolFactory : ISmallSymbolFactory
    {
        private readonly IPositionsProvider _positionsProvider;
        private readonly ISafeExecuteService _safeExecuteService;

        public SmallSymbolFactory(ISafeExecuteService safeExecuteService, IPositionsProvider positionsProvider)
        {
            _safeExecuteService = safeExecuteService;
            _positionsProvider = positionsProvider;
        }

        public ISmallSymbol Create(string symbolName)
        {
            return new SmallSymbol(symbolName, _positionsProvider, _safeExecuteService);
        }
    }
}
