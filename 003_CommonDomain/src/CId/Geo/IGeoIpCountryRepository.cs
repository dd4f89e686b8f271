/*
 * Exposes a GeoIpCountry value, with extended ready status to say when it can be read.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.CId.Geo
{
    public interface IGeoIpCountryRepository : IReadyStatusProviderExtended
    {
        GeoIpCountry GeoIpCountry { get; }
    }
}
