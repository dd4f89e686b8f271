/*
 * Decides whether a country is allowed for funds management.
 */
namespace Common.Infrastructure.Repositories.Countries
{
    using Common.Domain.Repositories.Countries;
    
    public interface IFundsManagementCountriesFilter
    {
        bool IsAllowed(ICountry country);
    }
}
