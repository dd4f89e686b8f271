/*
 * Tracks one repository item by id on the main thread. Whenever the id or the id provider's
 * readiness changes, it reloads the item asynchronously, moves its Updated subscription to the new
 * item and takes readiness from the provider. ItemReplaced fires on every swap. ItemUpdated fires
 * when a swap yields a non-null item and whenever the current item reports an update.
 */
using System;
using System.Runtime.CompilerServices;
using Common.Domain.Application.Ready;
using Common.Domain.Equality;
using Common.Domain.Repositories;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Domain.Repositories
{
    public class RepositoryItemProvider<T> : ReadyStatusProviderBase, IRepositoryItemProvider<T> where T : class, INotifyUpdated
    {
        private readonly IItemByIdProvider<T> _itemByIdProvider;
        private long _itemId;
        private T _item;

        public long ItemId
        {
            get => _itemId;
            set
            {
                // Setting the same id again does nothing; any new id triggers a reload.
                if (_itemId == value) return;
                _itemId = value;
                UpdateState();
            }
        }

        public RepositoryItemProvider(long itemId, IItemByIdProvider<T> itemByIdProvider)
            : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();

            _itemId = itemId;
            _itemByIdProvider = itemByIdProvider;
            _itemByIdProvider.IsReadyChanged += UpdateState;
            UpdateState();
        }

        public T Item
        {
            get
            {
                ThreadAssert.IsMain();

                return _item;
            }
            private set
            {
                // The old item is detached before the new one is attached, so only the current
                // item can raise ItemUpdated.
                if (_item != null)
                {
                    _item.Updated -= OnUpdated;
                }
                _item = value;
                if (_item != null)
                {
                    _item.Updated += OnUpdated;
                }

                ItemReplaced.Raise();
                ItemUpdatedOrReplaced.Raise();

                if (_item != null)
                {
                    ItemUpdated.Raise();
                }
            }
        }

        [Obsolete("Use ItemUpdated or ItemReplaced events instead")]
        public event Action ItemUpdatedOrReplaced;
        public event Action ItemUpdated;
        public event Action ItemReplaced;

        /// <summary>
        /// async void: callers do not wait, and IsReady is set only after the lookup finishes;
        /// while the provider is not ready, the item is cleared to null.
        /// </summary>
        private async void UpdateState()
        {
            if (_itemByIdProvider.IsReady)
            {
                Item = await _itemByIdProvider.TryGetAsync(_itemId);
            }
            else
            {
                Item = default(T);
            }

            IsReady = _itemByIdProvider.IsReady;
        }

        private void OnUpdated()
        {
            ItemUpdated.Raise();
            ItemUpdatedOrReplaced.Raise();
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            if (_item != null)
            {
                _item.Updated -= OnUpdated;
            }
            _itemByIdProvider.IsReadyChanged -= UpdateState;
        }
    }
}
