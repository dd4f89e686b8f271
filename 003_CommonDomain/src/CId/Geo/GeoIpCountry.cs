/*
 * Immutable record of a geo-IP lookup that pairs an IP address string with its continent code,
 * continent name and country ISO code, all set once in the constructor.
 */
namespace Common.Domain.CId.Geo
{
    public class GeoIpCountry
    {
        public string IPAddress { get; }
        public string ContinentCode { get; }
        public string ContinentName { get; }
        public string CountryIsoCode { get; }

        public GeoIpCountry(string ipAddress, string continentCode, string continentName, string countryIsoCode)
        {
            IPAddress = ipAddress;
            ContinentCode = continentCode;
            ContinentName = continentName;
            CountryIsoCode = countryIsoCode;
        }
    }
}
