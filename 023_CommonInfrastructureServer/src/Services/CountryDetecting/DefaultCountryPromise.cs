/*
 * Turns live-account country detection into a promise of an optional country. The constructor
 * starts detection with the caller's cancellation token, and the promise completes when detection
 * does.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.Services.CountryDetecting
{
	[Export(InstanceKind.PerDependency, typeof(IDefaultCountryPromise))]
	public class DefaultCountryPromise : Promise<ValuePromiseResult<ICountry>>, IDefaultCountryPromise
	{
		[Obsolete("Use async await instead")]
		public DefaultCountryPromise(CancellationToken cancellationToken, ICountryDetectingService countryDetectingService) : base(cancellationToken)
		{
			countryDetectingService.DetectCountryForLiveAccountAsync(cancellationToken).OnCompleted(OnCountryDetected);
		}

		private void OnCountryDetected(DetectCountryResult result)
		{
			var country = result.Country;
			// Success is judged only by whether a country object came back, not by the detection
			// result's own success flag.
			RaiseCompleted(new ValuePromiseResult<ICountry>(country != null, country));
		}
	}
}
