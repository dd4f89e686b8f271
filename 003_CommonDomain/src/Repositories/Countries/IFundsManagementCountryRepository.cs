/*
 * Exposes only a country list, without lookup methods.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Countries
{
    public interface IFundsManagementCountryRepository
    {
        IEnumerable<ICountry> Items { get; }
    }
}
