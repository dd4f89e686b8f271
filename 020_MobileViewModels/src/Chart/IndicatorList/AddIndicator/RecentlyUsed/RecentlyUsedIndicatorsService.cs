/*
 * Keeps up to ten recently used indicators for the current user. The list is rebuilt from the
 * persisted memento at construction and again whenever the current-user memento changes.
 * MarkAsUsed finds the entry by name or adds the registry metadata, stamps it with UTC ticks,
 * evicts the oldest entry when the count exceeds the limit, writes the list back to the memento,
 * and raises OrderChanged. Names that the registry no longer knows are dropped while loading.
 * Readiness is taken entirely from the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Infrastructure.Persistence.Initialization;
using Common.ViewModels.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator.RecentlyUsed
{
    [Export(InstanceKind.Single, typeof(IRecentlyUsedIndicatorsService))]
    public class RecentlyUsedIndicatorsService : PerPellaroPersistenceServiceBase<RecentlyUsedIndicatorsMemento>, IRecentlyUsedIndicatorsService
    {
        /// <summary>
        /// The limit is checked after adding, and at most one entry is added per call. The list
        /// therefore holds no more than ten entries once MarkAsUsed returns.
        /// </summary>
        private const int IndicatorsLimit = 10;
        private readonly IIndicatorRegistry _indicatorRegistry;
        private RepositoryItemsCollection<IndicatorMetadata> _items;

        public RecentlyUsedIndicatorsService(RecentlyUsedIndicatorsPerPellaroMemento memento, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IIndicatorRegistry indicatorRegistry, IMementoFactory mementoFactory) : base(memento, cIdMainConnectionStatusProvider, mementoFactory)
        {
            _indicatorRegistry = indicatorRegistry;
            _items = GetItemsFromMemento();
        }

        public IRepositoryItems<IndicatorMetadata> Items => _items;

        public void MarkAsUsed(string indicatorName)
        {
            IndicatorMetadata? item = FindItemByName(indicatorName);
            // A name unknown to the registry adds nothing, but the memento is still rewritten and
            // OrderChanged is still raised.
            if (item == null)
            {
                if (GetIndicatorMetadataByName(indicatorName) is IndicatorMetadata metadata)
                {
                    _items.Add(metadata);
                    item = metadata;
                }
            }

            if (item != null)
            {
                item.LastAccessTimestamp = DateTime.UtcNow.Ticks;
            }

            if (_items.Count > IndicatorsLimit)
            {
                // Example: ten entries stamped t1 to t10, then a new name stamped t11, gives
                // eleven entries. The entry with t1 has the smallest timestamp and is removed.
                IndicatorMetadata last = _items.MinBy(metadata => metadata.LastAccessTimestamp);
                _items.Remove(last);
            }

            // The memento receives a fresh list in collection order, not sorted by time. Sorting
            // happens where the recently-used group is built.
            UpdateMementoFromItems();
            OrderChanged.Raise();
        }

        public event Action? OrderChanged;

        public bool IsReady => _indicatorRegistry.IsReady;

        /// <summary>
        /// Subscriptions go straight to the registry's event, so handlers fire when the registry's
        /// readiness changes.
        /// </summary>
        public event Action? IsReadyChanged
        {
            add => _indicatorRegistry.IsReadyChanged += value;
            remove => _indicatorRegistry.IsReadyChanged -= value;
        }

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _indicatorRegistry.IsReadyChangedEvent;

        private IndicatorMetadata? GetIndicatorMetadataFromMemento(RecentlyUsedIndicatorParamsMemento indicatorParam)
        {
            if (GetIndicatorMetadataByName(indicatorParam.Name) is not IndicatorMetadata metadata)
            {
                return null;
            }

            // The stored timestamp is restored onto the registry metadata so the ordering survives
            // a reload.
            metadata.LastAccessTimestamp = indicatorParam.Timestamp;

            return metadata;
        }

        private AlgoMetadata? GetIndicatorMetadataByName(string indicatorName)
        {
            // SingleOrDefault requires algo type names to be unique and throws if two share a
            // name. Metadata that is not IndicatorMetadata is rejected by the callers' type
            // checks.
            return _indicatorRegistry.AlgoTypes.SingleOrDefault(at => at.Name == indicatorName)?.Metadata;
        }

        private IndicatorMetadata? FindItemByName(string indicatorName)
        {
            return _items.SingleOrDefault(i => i.Name == indicatorName);
        }

        private void UpdateMementoFromItems()
        {
            MementoForCurrentUser.IndicatorParams = _items.Select(p => new RecentlyUsedIndicatorParamsMemento
            {
                Name = p.Name,
                Timestamp = p.LastAccessTimestamp
            }).ToList();
        }

        protected override void OnMementoForCurrentUserChanged()
        {
            // The collection is replaced rather than edited, so Items returns the new instance
            // from then on.
            _items = GetItemsFromMemento();
        }

        private RepositoryItemsCollection<IndicatorMetadata> GetItemsFromMemento()
        {
            // ExceptNull drops entries whose names did not resolve. For example, stored names A
            // and B, where only A exists in the registry, load as a single entry A.
            return new RepositoryItemsCollection<IndicatorMetadata>(MementoForCurrentUser.IndicatorParams.Select(GetIndicatorMetadataFromMemento).ExceptNull().Cast<IndicatorMetadata>());
        }
    }
}
