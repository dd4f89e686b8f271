/*
 * Demo-account form of default currency detection. It detects the country with the demo-account
 * call and takes the currency from the demo deposit settings through the by-country service.
 * Waiting for readiness and completing the promise come from the base class.
 */
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;
using System.Threading;

namespace Common.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(IDefaultCurrencyDetectingServiceForDemoAccount))]
    public class DefaultCurrencyDetectingServiceForDemoAccount : DefaultCurrencyDetectingServiceBase, IDefaultCurrencyDetectingServiceForDemoAccount
    {
		public DefaultCurrencyDetectingServiceForDemoAccount(
			ICountryDetectingService countryDetectingService, 
			IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService) : base(countryDetectingService, defaultCurrencyByCountryDetectingService) {	}

		protected override string GetDefaultCurrency(ICountry country)
		{
			return DefaultCurrencyByCountryDetectingService.GetCurrencyForDemo(country);
		}

		protected override IPromise<DetectCountryResult> GetDetectCountryPromise(CancellationToken cancellationToken)
		{
			return CountryDetectingService.DetectCountryForDemoAccountAsync(cancellationToken);
		}
	}
}
