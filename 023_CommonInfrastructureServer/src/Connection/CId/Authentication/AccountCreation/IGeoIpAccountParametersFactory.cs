/*
 * Maps a country to default linked account parameters and reports extended ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Countries;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;

public interface IGeoIpAccountParametersFactory : IReadyStatusProviderExtended
{
    CreateDefaultLinkedAccountParams GetParamsByGeoIp(ICountry country);
}
