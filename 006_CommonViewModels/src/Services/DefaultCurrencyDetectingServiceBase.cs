/*
 * Finds a default currency asynchronously. Once the currency-by-country service is ready, it
 * starts the subclass's country detection, maps the detected country to a currency through the
 * subclass and completes the returned promise.
 */
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using System.Threading;

namespace Common.ViewModels.Services
{
	public abstract class DefaultCurrencyDetectingServiceBase : IDefaultCurrencyDetectingService
	{
		protected readonly ICountryDetectingService CountryDetectingService;
		protected readonly IDefaultCurrencyByCountryDetectingService DefaultCurrencyByCountryDetectingService;

		protected DefaultCurrencyDetectingServiceBase(
			ICountryDetectingService countryDetectingService,
			IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService)
		{
			CountryDetectingService = countryDetectingService;
			DefaultCurrencyByCountryDetectingService = defaultCurrencyByCountryDetectingService;
		}

		public IPromise<DetectDefaultCurrencyResult> DetectDefaultCurrency(CancellationToken cancellationToken)
		{
			// The same token is given to the promise, to the readiness wait and to country
			// detection.
			var resultPromise = new Promise<DetectDefaultCurrencyResult>(cancellationToken);
			DefaultCurrencyByCountryDetectingService.InvokeOnceWhenReady(() =>
			{
				GetDetectCountryPromise(cancellationToken).OnCompleted(r =>
				{
					var defaultCurrency = GetDefaultCurrency(r.Country);

					// The result is always flagged as successful, whatever country detection
					// returned.
					resultPromise.RaiseCompleted(new DetectDefaultCurrencyResult(true, defaultCurrency));
				});
			}, cancellationToken);

			return resultPromise;
		}

		protected abstract string GetDefaultCurrency(ICountry country);
		protected abstract IPromise<DetectCountryResult> GetDetectCountryPromise(CancellationToken cancellationToken);
	}
}
