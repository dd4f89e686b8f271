/*
 * Holds the countries that pass the funds management filter. They are evaluated once at
 * construction into an array, so later changes to the source repository or to the restrictions are
 * not reflected.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;

namespace Common.Infrastructure.Repositories.Countries
{
    [Export(InstanceKind.Single, typeof(IFundsManagementCountryRepository))]
    public class FundsManagementCountryRepository : IFundsManagementCountryRepository
    {
        public FundsManagementCountryRepository(ICountryRepository countryRepository, IFundsManagementCountriesFilter fundsManagementCountriesFilter)
        {
            Items = countryRepository.Items.Where(fundsManagementCountriesFilter.IsAllowed).ToArray();
        }

        public IEnumerable<ICountry> Items { get; }
    }
}
