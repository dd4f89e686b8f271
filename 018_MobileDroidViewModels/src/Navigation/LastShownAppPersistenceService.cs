/*
 * Exposes the `AppKind` stored on a lazily created memento. The memento is created on the first
 * get or set, and every later access reaches that same instance.
 */
using System;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class LastShownAppPersistenceService : ILastShownAppPersistenceService
    {
        private readonly Lazy<LastShownAppMemento> _lastShownAppMemento;
        
        public LastShownAppPersistenceService(Lazy<LastShownAppMemento> lastShownAppMemento)
        {
            _lastShownAppMemento = lastShownAppMemento;
        }

        public AppKind AppKind
        {
            get => _lastShownAppMemento.Value.AppKind;
            set => _lastShownAppMemento.Value.AppKind = value;
        }
    }
}
