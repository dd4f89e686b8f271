/*
 * Lists countries and finds one by name, by Alpha2 code or by numeric id.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Countries
{
    public interface ICountryRepository
    {
        IEnumerable<ICountry> Items { get; }

        ICountry GetCountryByName(string name);

        ICountry GetCountryByAlpha2(string alpha2);

        ICountry GetCountryById(long alpha2);
    }
}
