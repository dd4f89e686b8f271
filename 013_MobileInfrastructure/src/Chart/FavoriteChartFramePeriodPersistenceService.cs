/*
 * Keeps the current user's favourite chart frame periods as an in-memory collection backed by a
 * per-pellaro memento. The collection is built from the memento at construction, and rebuilt
 * whenever the base class reports a memento change for the current user. Each add or remove writes
 * the whole list back into the memento as a new array.
 */
using System;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Infrastructure.Persistence.Initialization;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Persistence;

namespace Mobile.Infrastructure.Chart
{
    [Export(InstanceKind.Single, typeof(IFavoriteChartFramePeriodPersistenceService))]
    public class FavoriteChartFramePeriodPersistenceService : PerPellaroPersistenceServiceBase<FavoriteChartFramePeriodsMemento>, IFavoriteChartFramePeriodPersistenceService
    {
        /// <summary>
        /// Replaced, not cleared, when the user's memento changes, so references taken from Items
        /// earlier keep the old collection.
        /// </summary>
        private RepositoryItemsCollection<ChartFramePeriod> _items;

        public FavoriteChartFramePeriodPersistenceService(FavoriteChartFramePeriodsPerPellaroMemento favoriteChartFramePeriodsMemento, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory)
            : base(favoriteChartFramePeriodsMemento, cIdMainConnectionStatusProvider, mementoFactory)
        {
            _items = GetItemsFromMemento();
        }

        public IRepositoryItems<ChartFramePeriod> Items => _items;

        public void AddFavorite(ChartFramePeriod chartFramePeriod)
        {
            // Duplicates are ignored, and in that case the memento is not rewritten.
            if (Items.Contains(chartFramePeriod))
                return;

            _items.Add(chartFramePeriod);
            UpdateMementoFromItems();
        }

        /// <summary>
        /// The memento is rewritten even when the period was not in the collection.
        /// </summary>
        public void RemoveFavorite(ChartFramePeriod chartFramePeriod)
        {
            _items.Remove(chartFramePeriod);
            UpdateMementoFromItems();
        }

        protected override void OnMementoForCurrentUserChanged()
        {
            // Discards in-memory favourites and reloads them from the memento that now belongs to
            // the current user.
            _items = GetItemsFromMemento();
        }

        private RepositoryItemsCollection<ChartFramePeriod> GetItemsFromMemento()
        {
            // Each stored period memento is converted back into a domain ChartFramePeriod,
            // preserving the stored order.
            var favoritePeriods = MementoForCurrentUser.FavoritePeriods
                                                       .Select(memento => memento.ToChartFramePeriod());

            return new RepositoryItemsCollection<ChartFramePeriod>(favoritePeriods, ThreadKind.NotImportant);
        }

        private void UpdateMementoFromItems()
        {
            // Assigns a fresh array rather than editing the old one, so the memento always holds a
            // full snapshot of the current collection.
            MementoForCurrentUser.FavoritePeriods = _items.Select(p => p.ToMemento()).ToArray();
        }
    }
}
