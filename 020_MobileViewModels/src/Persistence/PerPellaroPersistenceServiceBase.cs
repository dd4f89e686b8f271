/*
 * Picks the logged-in user's memento out of a per-user store and exposes it to subclasses as
 * MementoForCurrentUser. The constructor selects it at once if a user is already logged in. Each
 * later LoggedIn event for a different user id selects it again and calls
 * OnMementoForCurrentUserChanged. A first-time user gets DefaultItem when the store is still
 * empty, and otherwise a new instance from the memento factory. Dispose removes the LoggedIn
 * handler.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Persistence.Initialization;

namespace Mobile.ViewModels.Persistence
{
    public abstract class PerPellaroPersistenceServiceBase<T> : IDisposable where T : class, new()
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IMementoFactory _mementoFactory;
        private readonly PerPellaroMementoBase<T> _perPellaroMemento;
        private long? _userId;

        protected PerPellaroPersistenceServiceBase(PerPellaroMementoBase<T> perPellaroMemento, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory)
        {
            _perPellaroMemento = perPellaroMemento;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _mementoFactory = mementoFactory;
            
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
            
            SetMementoForCurrentUser();
        }

        /// <summary>
        /// Until someone logs in, this is a new T() that is not stored in the dictionary.
        /// </summary>
        protected T MementoForCurrentUser { get; private set; } = new T();

        private void OnLoggedIn(CIdLoggedInEventArgs obj)
        {
            if (_cIdMainConnectionStatusProvider.LoggedInUser == null)
                return;

            // A repeated login by the same user keeps the current memento and raises no change
            // notification.
            if (_userId == _cIdMainConnectionStatusProvider.LoggedInUser.UserId)
                return;

            SetMementoForCurrentUser();
            OnMementoForCurrentUserChanged();
        }

        private void SetMementoForCurrentUser()
        {
            if (_cIdMainConnectionStatusProvider.LoggedInUser == null)
                return;
            
            _userId = _cIdMainConnectionStatusProvider.LoggedInUser.UserId;
            
            if (_perPellaroMemento.Items.ContainsKey(_userId.Value) == false)
            {
                // Only the first user stored inherits DefaultItem, and it is the same object, so
                // changes to it also show through DefaultItem. Every later new user gets a fresh
                // instance.
                if (_perPellaroMemento.Items.Count == 0 && _perPellaroMemento.DefaultItem != null)
                {
                    _perPellaroMemento.Items[_userId.Value] = _perPellaroMemento.DefaultItem;
                }
                else
                {
                    _perPellaroMemento.Items[_userId.Value] = CreateNewMementoInstance();
                }
                
            }

            MementoForCurrentUser = _perPellaroMemento.Items[_userId.Value];
        }

        private T CreateNewMementoInstance()
        {
            return (T)_mementoFactory.Create(typeof(T));
        }

        protected abstract void OnMementoForCurrentUserChanged();

        public virtual void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
        }
    }
}
