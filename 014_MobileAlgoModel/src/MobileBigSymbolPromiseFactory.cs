/*
 * Mobile variant of the symbol promise factory: passes all its injected dependencies straight to
 * BaseBigSymbolPromiseFactory, adding a fixed TimeSpan of ten minutes as the final constructor
 * argument; it adds no behaviour of its own.
 */
using Common.Domain.Symbols;
using Core.Container;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.AlgoModel.Controllers;
using Mobile.AlgoModel.SymbolsApi;
using System;

namespace Mobile.AlgoModel
{
    public class MobileBigSymbolPromiseFactory : BaseBigSymbolPromiseFactory
    {
        public MobileBigSymbolPromiseFactory(IDynamicLeverageRepository dynamicLeverageRepository, IFactory<IExchangeRateProvider> exchangeRateProviderFactory, IBigMarketHoursService bigMarketHoursService, IFactory<string, IBigSymbolSubscription> subscriptionFactory, IPowerConsumingMainThreadTimerFactory timerFactory) : base(dynamicLeverageRepository, exchangeRateProviderFactory, bigMarketHoursService, subscriptionFactory, timerFactory, TimeSpan.FromMinutes(10))
        {
        }
    }
}
