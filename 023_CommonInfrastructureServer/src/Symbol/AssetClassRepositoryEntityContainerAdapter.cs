/*
 * Presents the asset class repository as a generic entity container and id map, passing lookups,
 * readiness and update requests straight to it. It subscribes to the repository's readiness
 * changes at construction. It raises ItemsAdded whenever the repository reports it is ready, which
 * the repository does after each full list response.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Symbol
{
    [Export(InstanceKind.Single, typeof(IEntitiesContainer<IAssetClass>), typeof(IEntitiesMap<IAssetClass, long>))]
    public class AssetClassRepositoryEntityContainerAdapter : IEntitiesContainer<IAssetClass>, IEntitiesMap<IAssetClass, long>
    {
        private readonly IAssetClassRepository _repository;

        public AssetClassRepositoryEntityContainerAdapter(IAssetClassRepository repository)
        {
            _repository = repository;

            _repository.IsReadyChanged += OnIsReadyChanged;
        }

        public event Action ItemsAdded;

        public bool Contains(long id)
        {
            return _repository.AssetClasses.ContainsKey(id);
        }

        public bool Contains(IAssetClass entity)
        {
            return Contains(entity.Id);
        }

        public IAssetClass Resolve(long id)
        {
            // This goes straight to the repository dictionary's indexer, so callers can check
            // Contains(id) first.
            return _repository.AssetClasses[id];
        }

        public long Resolve(IAssetClass item)
        {
            return item.Id;
        }

        public void UpdateIfRequired()
        {
            _repository.UpdateIfRequired();
        }

        public bool IsReady
        {
            get { return _repository.IsReady; }
        }

        public event Action IsReadyChanged
        {
            // Handlers attach to the repository event itself, so they also fire when readiness
            // turns false, not only when items are added.
            add { _repository.IsReadyChanged += value; }
            remove { _repository.IsReadyChanged -= value; }
        }

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent
        {
            get { return _repository.IsReadyChangedEvent; }
        }

        private void OnIsReadyChanged()
        {
            if (_repository.IsReady)
            {
                ItemsAdded.Raise();
            }
        }
    }
}
