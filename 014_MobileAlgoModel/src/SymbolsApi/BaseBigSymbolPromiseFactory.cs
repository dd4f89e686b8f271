/*
 * Creates promises that load symbol settings or subscriptions, handing each one the shared
 * services, timer factory and timeout injected at construction. Every call builds a fresh promise.
 * The "several" methods create one promise per symbol eagerly through ToArray and combine them
 * with MultiPromise. The same cancellation token goes to the combined promise and to every child.
 * Subscription promises receive the subscription factory and timer factory but not the timeout
 * interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Container;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.AlgoModel.Controllers;

namespace Mobile.AlgoModel.SymbolsApi
{
	public abstract class BaseBigSymbolPromiseFactory : IBigSymbolPromiseFactory
	{
		private readonly IBigMarketHoursService _bigMarketHoursService;
		private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
		private readonly IFactory<IExchangeRateProvider> _exchangeRateProviderFactory;
		private readonly IFactory<string, IBigSymbolSubscription> _subscriptionFactory;
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
		private readonly TimeSpan _timeoutInterval;

		protected BaseBigSymbolPromiseFactory(IDynamicLeverageRepository dynamicLeverageRepository,
			IFactory<IExchangeRateProvider> exchangeRateProviderFactory, IBigMarketHoursService bigMarketHoursService,
			IFactory<string, IBigSymbolSubscription> subscriptionFactory,
			IPowerConsumingMainThreadTimerFactory timerFactory, TimeSpan timeoutInterval)
		{
			_dynamicLeverageRepository = dynamicLeverageRepository;
			_exchangeRateProviderFactory = exchangeRateProviderFactory;
			_bigMarketHoursService = bigMarketHoursService;
			_subscriptionFactory = subscriptionFactory;
			_timerFactory = timerFactory;
			_timeoutInterval = timeoutInterval;
		}

		public IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSeveralSettings(
			IReadOnlyCollection<ISymbol> symbolModels,
			CancellationToken cancellationToken)
		{
			// Each symbol gets its own settings promise, built in input order before combining.
			return MultiPromise.CreateFrom(symbolModels.Select(model => GetSettings(model, cancellationToken)).ToArray(),
				cancellationToken);
		}

		public IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>> GetSeveralSubscriptions(
			string[] symbolNames,
			CancellationToken cancellationToken)
		{
			return
				MultiPromise.CreateFrom(symbolNames.Select(symbolName => GetSubscription(symbolName, cancellationToken)).ToArray(),
					cancellationToken);
		}

		public IPromise<BigSymbolSettingsDataPromiseResult> GetSettingsByExchangeRate(ISymbol symbolModel,
			decimal exchangeRate, CancellationToken cancellationToken)
		{
			// The caller's exchange rate is passed in place of the exchange-rate provider factory,
			// which only the plain GetSettings variant receives.
			return new BigSymbolSettingsDataByExchangeRatePromise(symbolModel, exchangeRate, _dynamicLeverageRepository,
				_bigMarketHoursService,
				_timerFactory, _timeoutInterval, cancellationToken);
		}

		public IPromise<BigSymbolSettingsDataPromiseResult> GetSettings(ISymbol symbolModel,
			CancellationToken cancellationToken)
		{
			return new BigSymbolSettingsDataPromise(symbolModel, _dynamicLeverageRepository, _exchangeRateProviderFactory,
				_bigMarketHoursService,
				_timerFactory, _timeoutInterval, cancellationToken);
		}

		private IPromise<BigSymbolSubscriptionPromiseResult> GetSubscription(string symbolName, CancellationToken cancellationToken)
		{
			return new BigSymbolSubscriptionPromise(symbolName, _subscriptionFactory, _timerFactory, cancellationToken);
		}
	}
}
