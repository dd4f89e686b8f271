/*
 * Keeps the in-memory collection of strategy providers marked as favorite. Content comes from two
 * sources. The base class refresh loads through the loader's LoadFavoritesAsync and runs each item
 * through PrepareStrategyProvider. The marked-favorite observer's Marked and Unmarked events add a
 * provider or remove one by Id. The constructor wires the events first and then starts a refresh
 * without awaiting it, so events can reach the collection while the first load is still running.
 * Dispose detaches both handlers before the base cleanup.
 */
using Common.Domain;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Extensions;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    [Export(InstanceKind.Single, "Copy", typeof(IFavoriteStrategyProviderRepository))]
    public sealed class FavoriteStrategyProviderRepository :
        StrategyProviderRepositoryBase,
        IFavoriteStrategyProviderRepository
    {
        private readonly IFavoriteStrategyProviderLoader _strategyProviderLoader;
        private readonly IStrategyProviderMarkedFavoriteEventsObserver _strategyProviderMarkedFavoriteEventsObserver;

        public FavoriteStrategyProviderRepository(
            IFavoriteStrategyProviderLoader strategyProviderLoader,
            IStrategyProvidersCache strategyProvidersCache,
            IStrategyProviderStateEventsObserver strategyProviderStateEventsObserver,
            IStrategyProviderMarkedFavoriteEventsObserver strategyProviderMarkedFavoriteEventsObserver)
            : base(strategyProviderLoader, strategyProvidersCache, strategyProviderStateEventsObserver)
        {
            this._strategyProviderLoader = strategyProviderLoader;
            this._strategyProviderMarkedFavoriteEventsObserver = strategyProviderMarkedFavoriteEventsObserver;

            this._strategyProviderMarkedFavoriteEventsObserver.Marked += this.OnStrategyMarkedFavorite;
            this._strategyProviderMarkedFavoriteEventsObserver.Unmarked += this.OnStrategyUnmarkedFavorite;

            // The returned task is not awaited; the constructor finishes before loading completes.
            this.RefreshStrategyProvidersCollection().IgnoreResult();
        }

        private void OnStrategyMarkedFavorite(IStrategyProvider strategyProvider)
        {
            AddStrategyProvider(strategyProvider);
        }

        private void OnStrategyUnmarkedFavorite(IStrategyProvider strategyProvider)
        {
            // Removal uses only the Id, so any held instance with the same Id is removed, not just
            // the one passed in.
            RemoveStrategyProviderById(strategyProvider.Id);
        }

        /// <summary>
        /// Base preparation runs first so the IsFavorite flag set afterwards wins over anything the
        /// base sets; every provider prepared here is flagged favorite.
        /// </summary>
        protected override void PrepareStrategyProvider(IStrategyProvider provider)
        {
            base.PrepareStrategyProvider(provider);
            provider.IsFavorite = true;
        }

        protected override Task<TryResult<IReadOnlyCollection<IStrategyProvider>>> LoadStrategyProviders(
            CancellationToken cancellationToken)
        {
            return this._strategyProviderLoader.LoadFavoritesAsync(cancellationToken).HandleCancellation();
        }

        public override void Dispose()
        {
            this._strategyProviderMarkedFavoriteEventsObserver.Marked -= this.OnStrategyMarkedFavorite;
            this._strategyProviderMarkedFavoriteEventsObserver.Unmarked -= this.OnStrategyUnmarkedFavorite;

            base.Dispose();
        }
    }
}
