/*
 * Decides whether a country is allowed for funds management by checking its alpha-2 code against a
 * restricted set loaded once at construction.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;

namespace Common.Infrastructure.Repositories.Countries
{
    [Export(InstanceKind.Single, typeof(IFundsManagementCountriesFilter))]
    public class FundsManagementCountriesFilter : IFundsManagementCountriesFilter
    {
        private readonly HashSet<string> _restrictedCountriesAlpha2Codes;

        public FundsManagementCountriesFilter(IFundsManagementRestrictedCountriesAlpha2CodesProvider restrictedCountriesAlpha2CodesProvider)
        {
            _restrictedCountriesAlpha2Codes = new HashSet<string>(restrictedCountriesAlpha2CodesProvider.RestrictedAlpha2Codes);
        }

        public bool IsAllowed(ICountry country)
        {
            // The lookup is case-sensitive, so "us" would not match "US". A country with a null
            // code is allowed.
            return !_restrictedCountriesAlpha2Codes.Contains(country.Alpha2);
        }
    }
}
