/*
 * Combines several change providers into one HasChanges flag that is true while any provider
 * reports changes. The constructor copies the providers into a list, subscribes to each one's
 * change event and computes the flag once. Each later provider event recomputes the flag.
 * HasChangesChanged is raised only when the value actually flips, and Dispose unsubscribes from
 * every provider in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.ChangesTracking
{
    public class HasChangesAggregator : IHasChangesAggregator
    {
        protected readonly IList<IHasChangesProvider> Providers;

        private bool _hasChanges;

        public HasChangesAggregator(IEnumerable<IHasChangesProvider> providers)
        {
            // The providers are copied into a mutable list so that derived classes can add and
            // remove providers later.
            Providers = providers.ToList();
            foreach (var provider in Providers)
            {
                provider.HasChangesChanged += OnHasChangesChanged;
            }
            // This computes the starting value; outside code cannot have subscribed to
            // HasChangesChanged yet.
            OnHasChangesChanged();
        }

        public event Action HasChangesChanged;

        public bool HasChanges
        {
            get
            {
                return _hasChanges;
            }

            protected set
            {
                // Because of this guard, repeated provider events that give the same result do not
                // raise the event again.
                if (_hasChanges == value)
                    return;

                _hasChanges = value;

                HasChangesChanged.Raise();
            }
        }

        protected void OnHasChangesChanged()
        {
            // With an empty provider list this is false; Any stops at the first provider that has
            // changes.
            HasChanges = Providers.Any(p => p.HasChanges);
        }

        public void Dispose()
        {
            foreach (IHasChangesProvider provider in Providers)
            {
                provider.HasChangesChanged -= OnHasChangesChanged;
            }
        }
    }
}
