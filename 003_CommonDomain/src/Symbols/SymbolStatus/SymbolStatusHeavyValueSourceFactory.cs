/*
 * Hands out symbol status value sources. The factory is registered as a single shared instance and
 * holds the account info, the session calculator and the status factory it receives. It passes
 * those same three objects to every SymbolStatusValueSource it creates, together with the symbol
 * of the call.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.SymbolStatus.Factories;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// Each call builds a value source of its own, with its own subscriptions to the symbol, the
    /// session and the account.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolStatusHeavyValueSourceFactory))]
    public class SymbolStatusHeavyValueSourceFactory : ISymbolStatusHeavyValueSourceFactory
    {
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly IObsoleteTradingSessionsCalculator _tradingSessionsCalculator;
        private readonly ISymbolStatusFactory _symbolStatusFactory;

        public SymbolStatusHeavyValueSourceFactory(ITradingAccountInfo tradingAccountInfo,
            IObsoleteTradingSessionsCalculator tradingSessionsCalculator, ISymbolStatusFactory symbolStatusFactory)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _tradingSessionsCalculator = tradingSessionsCalculator;
            _symbolStatusFactory = symbolStatusFactory;
        }

        /// <summary>
        /// The symbol is the only input that varies per call; the three collaborators are shared by
        /// every source this factory makes.
        /// </summary>
        public IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel)
        {
            return new SymbolStatusValueSource(symbolModel, _tradingAccountInfo, _tradingSessionsCalculator, _symbolStatusFactory);
        }
    }
}
