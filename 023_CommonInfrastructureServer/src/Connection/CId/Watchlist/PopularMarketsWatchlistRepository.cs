/*
 * Keeps one popular-markets watchlist model filled with symbol names. It marks itself ready only
 * when both the per-country repository and the lazy popular symbol repository are ready. A
 * readiness change in either dependency reruns the update, which refreshes the same model
 * instance, so anyone holding the model keeps a current reference.
 */
using System;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(InstanceKind.Single, typeof(IPopularMarketsWatchlistRepository))]
    public class PopularMarketsWatchlistRepository : ReadyStatusProviderBase, IPopularMarketsWatchlistRepository, IDisposable {
        private readonly ILazyPopularLightSymbolRepository _lazyPopularLightSymbolRepository;
        private readonly IPopularMarketsPerCountryRepository _popularMarketsPerCountryRepository;
        private readonly PopularMarketsWatchlistModel _watchlistModel = new PopularMarketsWatchlistModel();

        public PopularMarketsWatchlistRepository(ILazyPopularLightSymbolRepository lazyPopularLightSymbolRepository, IPopularMarketsPerCountryRepository popularMarketsPerCountryRepository) : base(ThreadKind.Main) {
            _lazyPopularLightSymbolRepository = lazyPopularLightSymbolRepository;
            _popularMarketsPerCountryRepository = popularMarketsPerCountryRepository;

            _lazyPopularLightSymbolRepository.IsReadyChanged += UpdateWatchlistModel;
            _popularMarketsPerCountryRepository.IsReadyChanged += UpdateWatchlistModel;
            
            // Run once at construction so that dependencies which are already ready produce a
            // filled model without waiting for an event.
            UpdateWatchlistModel();
        }

        public IWatchlistModel WatchlistModel {
            get {
                // Reading the model is what triggers the lazy symbol load. The same instance is
                // returned each time and is refreshed by UpdateWatchlistModel when readiness
                // changes.
                _lazyPopularLightSymbolRepository.LoadPopularSymbolsIfNeeded();
                return _watchlistModel;
            }
        }
        
        private void UpdateWatchlistModel() {
            if (!AreDependenciesReady()) {
                IsReady = false;
                return;
            }
            var symbolNames = _popularMarketsPerCountryRepository.GetSymbolNames();

            // An empty per-country result, as when no geo-IP country is known, falls back to the
            // names of the enabled popular symbols.
            if (symbolNames == null || !symbolNames.Any()) {
                symbolNames = _lazyPopularLightSymbolRepository.EnabledSymbols.Select(model => model.Name).ToArray();
            }

            _watchlistModel.Update(symbolNames);
            IsReady = true;
        }

        private bool AreDependenciesReady() => _lazyPopularLightSymbolRepository.IsReady && _popularMarketsPerCountryRepository.IsReady;

        public void Dispose() {
            _lazyPopularLightSymbolRepository.IsReadyChanged -= UpdateWatchlistModel;
            _popularMarketsPerCountryRepository.IsReadyChanged -= UpdateWatchlistModel;
        }
    }
}
