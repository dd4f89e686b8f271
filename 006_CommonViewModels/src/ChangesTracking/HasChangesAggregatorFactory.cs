/*
 * This single-instance exported factory builds change aggregators. The params overloads let
 * callers list providers inline. Create returns an aggregator with a fixed provider set, while
 * CreateVariable returns one whose providers can be added or removed later. Each returned
 * aggregator subscribes to its providers at once and keeps those subscriptions until it is
 * disposed.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.ViewModels.ChangesTracking
{
    [Export(InstanceKind.Single, typeof(IHasChangesAggregatorFactory))]
    public class HasChangesAggregatorFactory : IHasChangesAggregatorFactory
    {
        public IHasChangesAggregator Create(params IHasChangesProvider[] providers)
        {
            return new HasChangesAggregator(providers);
        }

        public IHasChangesAggregator Create(IEnumerable<IHasChangesProvider> providers)
        {
            return new HasChangesAggregator(providers);
        }

        public IVariableHasChangesAggregator CreateVariable(IEnumerable<IHasChangesProvider> providers)
        {
            return new VariableHasChangesAggregator(providers);
        }

        public IVariableHasChangesAggregator CreateVariable(params IHasChangesProvider[] providers)
        {
            return new VariableHasChangesAggregator(providers);
        }
    }
}
