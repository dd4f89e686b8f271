/*
 * Change aggregator whose set of providers can grow or shrink after it is created.
 */
using System.Collections.Generic;

namespace Common.ViewModels.ChangesTracking
{
    public interface IVariableHasChangesAggregator : IHasChangesAggregator
    {
        void Add(IHasChangesProvider provider);
        void Remove(IHasChangesProvider provider);
        void AddRange(IEnumerable<IHasChangesProvider> providers);
    }
}
