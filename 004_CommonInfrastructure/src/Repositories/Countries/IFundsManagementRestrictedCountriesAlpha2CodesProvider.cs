/*
 * Supplies the restricted countries' alpha-2 codes as an enumeration of strings.
 */
namespace Common.Infrastructure.Repositories.Countries
{
    using System.Collections.Generic;

    public interface IFundsManagementRestrictedCountriesAlpha2CodesProvider
    {
        IEnumerable<string> RestrictedAlpha2Codes { get; }
    }
}
