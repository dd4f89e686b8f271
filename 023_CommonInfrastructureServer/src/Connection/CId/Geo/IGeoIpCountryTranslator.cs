/*
 * Converts the protobuf geo-IP country response into the domain GeoIpCountry.
 */
using Common.Domain.CId.Geo;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Geo;

public interface IGeoIpCountryTranslator
{
    GeoIpCountry ToDomain(ProtoCHGeoIpCountryRes protoObject);
}
