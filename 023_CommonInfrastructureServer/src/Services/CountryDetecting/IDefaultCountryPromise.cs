using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;

namespace Common.Infrastructure.Server.Services.CountryDetecting
{
    /// <summary>
    /// Finds the country to suggest when the profile has none.
    /// </summary>
    public interface IDefaultCountryPromise : IPromise<ValuePromiseResult<ICountry>>
    {
    }
}
