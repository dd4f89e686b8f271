/*
 * Copies the four fields of a ProtoCHGeoIpCountryRes into a GeoIpCountry. The null-forgiving
 * operators only silence compiler warnings, so null fields are passed through unchanged.
 */
using Common.Domain.CId.Geo;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.Single, typeof(IGeoIpCountryTranslator))]
    public class GeoIpCountryTranslator : IGeoIpCountryTranslator
    {
        public GeoIpCountry ToDomain(ProtoCHGeoIpCountryRes protoObject)
        {
            return new GeoIpCountry(
                protoObject.IpAddress!,
                protoObject.ContinentCode!,
                protoObject.ContinentName!,
                protoObject.CountryIsoCode!);
        }
    }
}
