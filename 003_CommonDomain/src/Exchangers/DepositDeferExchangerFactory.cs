/*
 * Singleton entry point for exchangers between the trading account's deposit asset and another
 * asset. It binds the ITradingAccountInfo received at construction and delegates creation to the
 * wrapper factory, choosing the from-asset or to-asset method by direction.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers.Defer;
using Core.Container.Attributes;

namespace Common.Domain.Exchangers
{
    [Export(InstanceKind.Single, typeof(IDepositDeferExchangerFactory))]
    public class DepositDeferExchangerFactory : IDepositDeferExchangerFactory
    {
        private readonly IDepositDeferExchangerWrapperFactory _deferExchangerWrapperFactory;
        private readonly ITradingAccountInfo _trader;

        public DepositDeferExchangerFactory(IDepositDeferExchangerWrapperFactory deferExchangerWrapperFactory, ITradingAccountInfo trader)
        {
            _deferExchangerWrapperFactory = deferExchangerWrapperFactory;
            _trader = trader;
        }

        /// <summary>
        /// The given asset is the source side; the wrapper factory maps this call to
        /// ExchangeDirection.ToDepositAssetFrom.
        /// </summary>
        public IDeferExchanger CreateExchangerToDepositAssetFrom(IAsset fromAsset)
        {
            return _deferExchangerWrapperFactory.CreateExchangerForFromAsset(fromAsset, _trader);
        }
        
        public IDeferExchanger CreateExchangerFromDepositAssetTo(IAsset toAsset)
        {
            return _deferExchangerWrapperFactory.CreateExchangerForToAsset(toAsset, _trader);
        }

        /// <summary>
        /// Same dispatch as the two named methods, selected by enum value: ToDepositAssetFrom gives
        /// the from-asset exchanger and FromDepositAssetTo the to-asset one.
        /// </summary>
        public IDeferExchanger CreateExchanger(IAsset asset, ExchangeDirection exchangeDirection)
        {
            switch (exchangeDirection)
            {
                case ExchangeDirection.ToDepositAssetFrom:
                    return _deferExchangerWrapperFactory.CreateExchangerForFromAsset(asset, _trader);
                case ExchangeDirection.FromDepositAssetTo:
                    return _deferExchangerWrapperFactory.CreateExchangerForToAsset(asset, _trader);
            }

            // Any other direction value falls through the switch to this exception.
            throw new ArgumentException();
        }
    }
}
