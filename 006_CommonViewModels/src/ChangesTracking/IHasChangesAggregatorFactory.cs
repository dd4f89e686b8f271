/*
 * Contract that builds change aggregators from providers: either a fixed set, or a variable set
 * that accepts later additions and removals.
 */
using System.Collections.Generic;

namespace Common.ViewModels.ChangesTracking
{
    public interface IHasChangesAggregatorFactory
    {
        IHasChangesAggregator Create(params IHasChangesProvider[] providers);
        IHasChangesAggregator Create(IEnumerable<IHasChangesProvider> providers);
        IVariableHasChangesAggregator CreateVariable(IEnumerable<IHasChangesProvider> providers);
        IVariableHasChangesAggregator CreateVariable(params IHasChangesProvider[] providers);
    }
}
