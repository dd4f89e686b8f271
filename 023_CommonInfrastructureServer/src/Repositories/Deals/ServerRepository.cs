/*
 * Base repository that holds no state of its own: items, readiness, loading state, events and
 * refresh are all forwarded to the injected items container. The event accessors attach handlers
 * directly to the container, so a subclass that subscribes in its constructor is subscribed to the
 * container itself. Dispose runs the OnDisposed hook before disposing the container, which lets
 * subclasses detach handlers while the container is still alive.
 */
using System;
using Common.Domain;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    public class ServerRepository<TDomainObject> : IFrontendRepository<TDomainObject>
        where TDomainObject : IDomainObjectWithId
    {
        protected readonly IRepositoryItemsContainer<TDomainObject> ItemsContainer;

        /// <summary>
        /// The constructor is protected, so instances come only from subclasses such as the light
        /// deal repository.
        /// </summary>
        protected ServerRepository(IRepositoryItemsContainer<TDomainObject> itemsContainer)
        {
            ItemsContainer = itemsContainer;
        }

        public IRepositoryItems<TDomainObject> Items
        {
            get { return ItemsContainer.Items; }
        }

        #region IReadyStatusProvider Members

        public bool IsReady
        {
            get { return ItemsContainer.IsReady; }
        }

        public event Action IsReadyChanged
        {
            add { ItemsContainer.IsReadyChanged += value; }
            remove { ItemsContainer.IsReadyChanged -= value; }
        }

        public Common.Domain.Application.Events.IEvent<Common.Domain.Application.Ready.IIsReadyChangedListener> IsReadyChangedEvent {
            get { return ItemsContainer.IsReadyChangedEvent; }
        }

        #endregion

        #region ILoadingStatusProvider Members

        public bool IsLoading
        {
            get { return ItemsContainer.IsLoading; }
        }

        public event Action IsLoadingChanged
        {
            add { ItemsContainer.IsLoadingChanged += value; }
            remove { ItemsContainer.IsLoadingChanged -= value; }
        }

        #endregion
        
        public event Action<TDomainObject> Received
        {
            add { ItemsContainer.Received += value; }
            remove { ItemsContainer.Received -= value; }
        }

        public void Refresh()
        {
            ItemsContainer.Refresh();
        }

        protected virtual void OnDisposed()
        {
        }

        public void Dispose()
        {
            // Order matters here: overrides rely on the container not yet being disposed when they
            // unsubscribe.
            OnDisposed();
            ItemsContainer.Dispose();

        }

    }
}
