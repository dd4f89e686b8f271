/*
 * Computes default demo-account parameters from a detected country. The currency comes from the
 * currency service's demo lookup, and limited risk is always false. GetCurrency and
 * GetIsLimitedRisk are virtual hooks that GeoIpLiveAccountParametersFactory overrides.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Countries;
using Common.ViewModels.Services;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class GeoIpDemoAccountParametersFactory : ReadyStatusWrapper, IGeoIpAccountParametersFactory
    {
        protected readonly IDefaultCurrencyByCountryDetectingService DefaultCurrencyByCountryDetectingService;
        
        public GeoIpDemoAccountParametersFactory(IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService) : 
            base(defaultCurrencyByCountryDetectingService)
        {
            DefaultCurrencyByCountryDetectingService = defaultCurrencyByCountryDetectingService;
        }
        
        public CreateDefaultLinkedAccountParams GetParamsByGeoIp(ICountry country)
        {
            // A null country is accepted: the ?. passes a null code to GetIsLimitedRisk, while the
            // null country itself goes to GetCurrency.
            return new CreateDefaultLinkedAccountParams(GetCurrency(country), GetIsLimitedRisk(country?.Alpha2));
        }

        protected virtual string GetCurrency(ICountry country)
        {
            return DefaultCurrencyByCountryDetectingService.GetCurrencyForDemo(country);
        }

        protected virtual bool GetIsLimitedRisk(string countryIsoCode)
        {
            return false;
        }
    }
}
