/*
 * Looks up countries in the list returned by the country service. It fetches that list again on
 * every call and returns the first match, or null when nothing matches. Id lookups first remap
 * four specific ids onto others.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Countries;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;

namespace Common.Infrastructure.Repositories.Countries
{
    [Export(InstanceKind.Single, typeof(ICountryRepository))]
    public sealed class CountryRepository : ICountryRepository
    {
        private readonly ICountryService _countryService;

        public CountryRepository(ICountryService countryService)
        {
            _countryService = countryService;
        }

        public IEnumerable<ICountry> Items
        {
            // Not cached here: each access asks the service again.
            get {return _countryService.GetCountries();}
        }

        public ICountry GetCountryByName(string name)
        {
            // Compares names exactly and case-sensitively.
            return _countryService.GetCountries().FirstOrDefault(c => c.Name == name);
        }

        public ICountry GetCountryByAlpha2(string alpha2)
        {
            return _countryService.GetCountries().FirstOrDefault(c => c.Alpha2 == alpha2);
        }

        public ICountry GetCountryById(long id)
        {
            id = GetCorrectId(id);
            return _countryService.GetCountries().FirstOrDefault(c => c.Id == id);
        }

        public bool Contains(long id)
        {
            id = GetCorrectId(id);
            return _countryService.GetCountries().Any(c => c.Id == id);
        }

        /// <summary>
        /// Remaps 530 to 534, 736 to 729, 1000 to 831 and 1001 to 832, and passes any other id
        /// unchanged. So Contains(1000) is true only if a country with id 831 exists.
        /// </summary>
        private static long GetCorrectId(long id)
        {
            switch (id)
            {
                case 530:
                    return 534;
                case 736:
                    return 729;
                case 1000:
                    return 831;
                case 1001:
                    return 832;
                default:
                    return id;
            }
        }
    }
}
