/*
 * Loads symbol settings for a caller that already has the quote-asset exchange rate, so it skips
 * the rate lookup and goes straight to the shared loading step in the base class.
 */
using System;
using System.Threading;
using Common.Domain.Symbols;
using Mobile.AlgoModel.Controllers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Mobile.AlgoModel.SymbolsApi
{
    public class BigSymbolSettingsDataByExchangeRatePromise : BigSymbolSettingsDataPromiseBase
    {
        public BigSymbolSettingsDataByExchangeRatePromise(ISymbol symbolModel, decimal exchangeRate,
            IDynamicLeverageRepository dynamicLeverageRepository, IBigMarketHoursService bigMarketHoursService,
            IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval,
            CancellationToken cancellationToken) : 
            base(symbolModel, dynamicLeverageRepository, bigMarketHoursService, timerFactory, timeoutInterval, cancellationToken)
        {
            // Loading starts inside the constructor, so the promise is already running when
            // construction returns.
            BeginLoad(exchangeRate);
        }
    }
}
