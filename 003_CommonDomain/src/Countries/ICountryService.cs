/*
 * Returns the available ICountry entries as a sequence.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Countries;

namespace Common.Domain.Countries
{
    public interface ICountryService
    {
        IEnumerable<ICountry> GetCountries();
    }
}
