/*
 * Live-account form of default currency detection. It detects the country with the live-account
 * call and takes the currency from the live deposit settings through the by-country service.
 * Waiting for readiness and completing the promise come from the base class.
 */
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;
using System.Threading;

namespace Common.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(IDefaultCurrencyDetectingServiceForLiveAccount))]
	public class DefaultCurrencyDetectingServiceForLiveAccount : DefaultCurrencyDetectingServiceBase, IDefaultCurrencyDetectingServiceForLiveAccount
	{
		public DefaultCurrencyDetectingServiceForLiveAccount(
			ICountryDetectingService countryDetectingService,
			IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService) : base(countryDetectingService, defaultCurrencyByCountryDetectingService) {	}

		protected override string GetDefaultCurrency(ICountry country)
		{
			return DefaultCurrencyByCountryDetectingService.GetCurrencyForLive(country);
		}

		protected override IPromise<DetectCountryResult> GetDetectCountryPromise(CancellationToken cancellationToken)
		{
			return CountryDetectingService.DetectCountryForLiveAccountAsync(cancellationToken);
		}
	}
}
