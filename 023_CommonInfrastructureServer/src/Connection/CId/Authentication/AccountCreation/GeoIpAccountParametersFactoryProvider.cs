/*
 * Singleton that hands out geo-IP parameter factories for demo and live accounts. Each call
 * returns a new factory instance, but all of them share the one currency-detecting service passed
 * in here. Each factory also passes that service to its ReadyStatusWrapper base.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.ViewModels.Services;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    [Export(InstanceKind.Single, typeof(IGeoIpAccountParametersFactoryProvider))]
    public class GeoIpAccountParametersFactoryProvider : IGeoIpAccountParametersFactoryProvider
    {
        private readonly IDefaultCurrencyByCountryDetectingService _defaultCurrencyByCountryDetectingService;

        public GeoIpAccountParametersFactoryProvider(IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService)
        {
            _defaultCurrencyByCountryDetectingService = defaultCurrencyByCountryDetectingService;
        }
        
        public IGeoIpAccountParametersFactory GetDemo()
        {
            return new GeoIpDemoAccountParametersFactory(_defaultCurrencyByCountryDetectingService);
        }

        public IGeoIpAccountParametersFactory GetLive()
        {
            return new GeoIpLiveAccountParametersFactory(_defaultCurrencyByCountryDetectingService);
        }
    }
}
