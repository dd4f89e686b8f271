/*
 * Picks the ordered popular-market symbol names for the user's geo-IP country from GUI settings.
 * It reports itself ready once both the settings section and the geo-IP repository are ready. The
 * country is copied from the geo-IP repository once in the constructor and again whenever that
 * repository signals readiness. A settings readiness change only recomputes the flag. Lookups are
 * asserted to run on the main thread.
 */
using System;
using System.Linq;
using Common.Domain.CId.Geo;
using Common.Domain.CId.Watchlist;
using Common.Domain.Application.Ready;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IPopularMarketsPerCountryRepository))]
    public class PopularMarketsPerCountryRepository : ReadyStatusProviderBase, IPopularMarketsPerCountryRepository, IDisposable {
        private readonly IGeoIpCountryRepository _geoIpCountryRepository;
        private GeoIpCountry? _geoIpCountry;
        private readonly IGuiSettings<PopularMarketsPerCountrySettingsSection> _popularMarketsPerCountrySettingsSection;

        public PopularMarketsPerCountryRepository(IGeoIpCountryRepository geoIpCountryRepository, IGuiSettings<PopularMarketsPerCountrySettingsSection> popularMarketsPerCountrySettingsSection) : base(ThreadKind.Main) {
            _geoIpCountryRepository = geoIpCountryRepository;
            _popularMarketsPerCountrySettingsSection = popularMarketsPerCountrySettingsSection;
            _popularMarketsPerCountrySettingsSection.IsReadyChanged += OnGuiSettingsReady;
            _geoIpCountryRepository.IsReadyChanged += OnGeoIpCountryRepositoryReady;
            // Called directly so that a country already known at construction is captured and the
            // initial ready flag is set without waiting for an event.
            OnGeoIpCountryRepositoryReady();
        }

        public string[] GetSymbolNames() {
            ThreadAssert.IsMain();

            // With no country yet, the result is an empty array rather than the settings default
            // list.
            if (_geoIpCountry == null) {
                return new string[0];
            }
            
            // The first set listing the country's alpha-2 code wins. A code that appears in both
            // the first and third sets takes the first set's order.
            var popularMarketsForCurrentCountry = _popularMarketsPerCountrySettingsSection
                .Section
                .Sets?
                .FirstOrDefault(set => set.CountriesAlpha2Codes.Any(code => code == _geoIpCountry!.CountryIsoCode))
                ?.OrderedSymbolNames;

            // Null Sets, or no set containing the code, falls back to the default ordered names.
            return popularMarketsForCurrentCountry ?? _popularMarketsPerCountrySettingsSection.Section.DefaultOrderedSymbolNames;
        }

        private void OnGeoIpCountryRepositoryReady() {
            _geoIpCountry = _geoIpCountryRepository.GeoIpCountry;
            UpdateReadyStatus();
        }

        private void UpdateReadyStatus() => IsReady = _popularMarketsPerCountrySettingsSection.IsReady && _geoIpCountryRepository.IsReady;

        private void OnGuiSettingsReady() => UpdateReadyStatus();

        public void Dispose() {
            _popularMarketsPerCountrySettingsSection.IsReadyChanged -= OnGuiSettingsReady;
            _geoIpCountryRepository.IsReadyChanged -= OnGeoIpCountryRepositoryReady;
        }
    }
}
