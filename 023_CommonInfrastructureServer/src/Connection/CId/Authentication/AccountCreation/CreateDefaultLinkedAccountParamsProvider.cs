/*
 * Chooses how default account parameters are computed for an environment. CreateForAccount starts
 * country detection for the demo or live case and takes the matching geo-IP parameters factory. It
 * hands both to the promise factory, which returns a promise that completes with a currency and a
 * limited-risk flag. Each call starts its own detection and gets a fresh parameters factory.
 */
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Promises;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    [Export(InstanceKind.Single, typeof(ICreateDefaultLinkedAccountParamsProvider))]
    public class CreateDefaultLinkedAccountParamsProvider : ICreateDefaultLinkedAccountParamsProvider
    {
        private readonly ICountryDetectingService _countryDetectingService;
		private readonly ICreateDefaultAccountParametersPromiseFactory _createDefaultAccountParametersPromiseFactory;
        private readonly IGeoIpAccountParametersFactoryProvider _geoIpAccountParametersFactoryProvider;

        public CreateDefaultLinkedAccountParamsProvider(ICountryDetectingService countryDetectingService, 
            ICreateDefaultAccountParametersPromiseFactory createDefaultAccountParametersPromiseFactory, 
            IGeoIpAccountParametersFactoryProvider geoIpAccountParametersFactoryProvider)
        {
            _countryDetectingService = countryDetectingService;
            _createDefaultAccountParametersPromiseFactory = createDefaultAccountParametersPromiseFactory;
            _geoIpAccountParametersFactoryProvider = geoIpAccountParametersFactoryProvider;
        }

        public IPromise<CreateDefaultLinkedAccountPromiseResult> CreateForAccount(EnvironmentType environmentType, 
            CancellationToken cancellationToken)
        {
            // Only EnvironmentType.Demo takes the demo path; every other value, Live or otherwise,
            // is handled as live.
            return environmentType == EnvironmentType.Demo
                ? CreateForDemoAccount(cancellationToken)
                : CreateForLiveAccount(cancellationToken);
        }

        private IPromise<CreateDefaultLinkedAccountPromiseResult> CreateForDemoAccount(CancellationToken cancellationToken)
        {
            // Demo country detection is paired with the demo parameters factory, and the live
            // method below mirrors this with the live variants. Mixing them would, for example,
            // give a live currency to a demo account.
            var detectCountryPromise = _countryDetectingService.DetectCountryForDemoAccountAsync(cancellationToken);
            var parametersFactory = _geoIpAccountParametersFactoryProvider.GetDemo();
            
            return InternalCreatePromise(detectCountryPromise, parametersFactory, cancellationToken);
        }
        
        private IPromise<CreateDefaultLinkedAccountPromiseResult> CreateForLiveAccount(CancellationToken cancellationToken)
        {
            var detectCountryPromise = _countryDetectingService.DetectCountryForLiveAccountAsync(cancellationToken);
            var parametersFactory = _geoIpAccountParametersFactoryProvider.GetLive();
            
            return InternalCreatePromise(detectCountryPromise, parametersFactory, cancellationToken);
        }

        private IPromise<CreateDefaultLinkedAccountPromiseResult> InternalCreatePromise(IPromise<DetectCountryResult> detectCountryPromise, 
			IGeoIpAccountParametersFactory parametersFactory, CancellationToken cancellationToken)
		{
			// The promise factory expects the token first, unlike this method's parameter order.
			return _createDefaultAccountParametersPromiseFactory.Create(cancellationToken, parametersFactory, detectCountryPromise);
		}
	}
}
