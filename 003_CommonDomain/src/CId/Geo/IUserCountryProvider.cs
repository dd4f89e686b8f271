/*
 * Exposes the user's ICountry, with extended ready status to say when it can be read.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Countries;

namespace Common.Domain.CId.Geo
{
    public interface IUserCountryProvider : IReadyStatusProviderExtended
    {
        ICountry Country { get; }
    }
}
