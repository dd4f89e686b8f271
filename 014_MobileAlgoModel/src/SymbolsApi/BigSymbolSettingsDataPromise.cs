/*
 * Loads symbol settings by first asking an exchange rate provider for the rate of the symbol's
 * quote asset. When the rate arrives through a callback, it passes the rate to BeginLoad in the
 * base class, which does the rest. The promise creates its own provider and disposes of it in
 * Cleanup.
 */
using System;
using System.Threading;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Common.Domain.Symbols;
using Mobile.AlgoModel.Controllers;
using Core.Container;

namespace Mobile.AlgoModel.SymbolsApi
{
    /// <summary>
    /// Promise that returns BigSymbol for ISymbolModel provided
    /// </summary>
    public class BigSymbolSettingsDataPromise : BigSymbolSettingsDataPromiseBase
    {
        /// <summary>
        /// Each promise creates its own instance from the factory, so disposing it in Cleanup
        /// affects no other promise.
        /// </summary>
        private readonly IExchangeRateProvider _exchangeRateProvider;

        [Obsolete("Use async await instead")]
        public BigSymbolSettingsDataPromise(ISymbol symbolModel, IDynamicLeverageRepository dynamicLeverageRepository,
                                            IFactory<IExchangeRateProvider> exchangeRateProviderFactory, IBigMarketHoursService bigMarketHoursService,
                                            IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval,
                                            CancellationToken cancellationToken)
            : base(symbolModel, dynamicLeverageRepository, bigMarketHoursService, timerFactory, timeoutInterval, cancellationToken)
        {
            _exchangeRateProvider = exchangeRateProviderFactory.Create();
            // Nothing else loads until this callback fires; if the rate never arrives, the base
            // class's timeout path is what completes the promise.
            _exchangeRateProvider.GetExchangeRateAsync(symbolModel.QuoteAsset, OnExchangeRatePrepared);
        }

        private void OnExchangeRatePrepared(decimal exchangeRate)
        {
            BeginLoad(exchangeRate);
        }

        /// <inheritdoc />
        protected override void Cleanup()
        {
            // The provider this promise created is released first, and then base cleanup runs.
            _exchangeRateProvider.Dispose();
            base.Cleanup();
        }
    }
}
