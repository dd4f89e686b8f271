/*
 * Creates deferred exchangers by passing both assets, together with the trading account info, to
 * the general deferred exchanger factory. Callers therefore never supply the account themselves.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Builds exchangers for the current trading account.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITraderDeferExchangerFactory))]
    public class TraderDeferExchangerFactory : ITraderDeferExchangerFactory
    {
        private readonly IDeferExchangerFactory _deferExchangerFactory;
        /// <summary>
        /// The same instance is handed to every exchanger this factory creates.
        /// </summary>
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public TraderDeferExchangerFactory(IDeferExchangerFactory deferExchangerFactory, ITradingAccountInfo tradingAccountInfo)
        {
            _deferExchangerFactory = deferExchangerFactory;
            _tradingAccountInfo = tradingAccountInfo;
        }

        public IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset)
        {
            return _deferExchangerFactory.CreateExchanger(fromAsset, toAsset, _tradingAccountInfo);
        }
    }
}
