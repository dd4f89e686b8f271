/*
 * A root memento with a single persisted flag, IsAggregated, which defaults to false.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class PositionsTabViewModelMemento : IRootMemento
    {
        public bool IsAggregated { get; set; }
    }
}
