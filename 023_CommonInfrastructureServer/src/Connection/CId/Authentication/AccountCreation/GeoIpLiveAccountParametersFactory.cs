/*
 * Live variant of the geo-IP parameters: the currency comes from the live lookup, and limited risk
 * is set only for France.
 */
using System;
using Common.Domain.Repositories.Countries;
using Common.ViewModels.Services;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class GeoIpLiveAccountParametersFactory : GeoIpDemoAccountParametersFactory
    {
        private const string FranceIsoCode = "FR";
        
        public GeoIpLiveAccountParametersFactory(IDefaultCurrencyByCountryDetectingService defaultCurrencyByCountryDetectingService) : 
            base(defaultCurrencyByCountryDetectingService)
        {
        }

        protected override string GetCurrency(ICountry country)
        {
            return DefaultCurrencyByCountryDetectingService.GetCurrencyForLive(country);
        }

        protected override bool GetIsLimitedRisk(string countryIsoCode)
        {
            // The match ignores case, so "fr" and "FR" give true, "DE" gives false, and a null
            // code from a missing country gives false.
            return String.Equals(countryIsoCode, FranceIsoCode, StringComparison.OrdinalIgnoreCase);
        }
    }
}
