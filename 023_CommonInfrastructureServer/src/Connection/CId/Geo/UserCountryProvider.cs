/*
 * Resolves the user's country from the geo-IP lookup. Its ready state follows the geo-IP
 * repository, and once ready, the stored ISO code is looked up in the country repository.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Geo;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Countries;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.Geo
{
    [Export(InstanceKind.Single, typeof(IUserCountryProvider))]
    public class UserCountryProvider : ReadyStatusWrapper, IUserCountryProvider
    {
        private readonly ICountryRepository _countryRepository;
        private readonly IGeoIpCountryRepository _geoIpCountryRepository;

        public UserCountryProvider(IGeoIpCountryRepository geoIpCountryRepository,
            ICountryRepository countryRepository)
            : base(geoIpCountryRepository)
        {
            _geoIpCountryRepository = geoIpCountryRepository;
            _countryRepository = countryRepository;
        }

        public ICountry? Country
        {
            get
            {
                // Reading before the repository is ready throws, so a null result never means "not
                // loaded yet".
                if (this.IsNotReady())
                {
                    throw new InvalidOperationException("UserCountryProvider is not ready");
                }

                var geoIpCountry = _geoIpCountryRepository.GeoIpCountry;

                // Null means there is no country: either nothing was received or the ISO code is
                // missing or empty. Otherwise a code such as "DE" is passed to GetCountryByAlpha2.
                if (geoIpCountry == null || geoIpCountry.CountryIsoCode.IsNullOrEmpty())
                {
                    return null;
                }

                return _countryRepository.GetCountryByAlpha2(geoIpCountry.CountryIsoCode!);
            }
        }
    }
}
