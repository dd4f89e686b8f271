/*
 * Extends the fixed aggregator so providers can be added or removed after construction, reusing
 * the base list and its recompute handler.
 */
using System.Collections.Generic;

namespace Common.ViewModels.ChangesTracking
{
    public class VariableHasChangesAggregator : HasChangesAggregator, IVariableHasChangesAggregator
    {
        public VariableHasChangesAggregator(IEnumerable<IHasChangesProvider> providers)
            : base(providers)
        {
        }

        public void Add(IHasChangesProvider provider)
        {
            // Neither Add nor Remove recomputes HasChanges, so the flag only updates on the next
            // event from some provider. For example, adding a provider that already has changes is
            // not reflected until then.
            provider.HasChangesChanged += OnHasChangesChanged;
            Providers.Add(provider);
        }

        public void AddRange(IEnumerable<IHasChangesProvider> providers)
        {
            foreach (var provider in providers)
            {
                Add(provider);
            }
        }

        public void Remove(IHasChangesProvider provider)
        {
            provider.HasChangesChanged -= OnHasChangesChanged;
            // If the provider is not in the list, the list is left unchanged.
            Providers.Remove(provider);
        }
    }
}
