/*
 * Tracks whether positions are shown aggregated and keeps the flag in the injected positions tab
 * memento rather than in its own field. Reads therefore reflect that memento. Setting the mode
 * writes the memento first and then raises Changed with the new value.
 */
using System;
using Common.Domain.Trading.Positions.Aggregation;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>
    /// One instance is exported under both interfaces, so both share the same flag and event.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMobileAggregatedPositionModeService), typeof(IAggregatedPositionStateProvider))]
    public class MobileAggregatedPositionModeService : IMobileAggregatedPositionModeService
    {
        private readonly PositionsTabViewModelMemento _positionsTabViewModelMemento;

        public MobileAggregatedPositionModeService(PositionsTabViewModelMemento positionsTabViewModelMemento)
        {
            _positionsTabViewModelMemento = positionsTabViewModelMemento;
        }

        public bool IsAggregatedModeEnabled
        {
            get { return _positionsTabViewModelMemento.IsAggregated; }
            private set
            {
                _positionsTabViewModelMemento.IsAggregated = value;
                // This is raised on every set, even when the value has not changed.
                Changed.Raise(value);
            }
        }

        public event Action<bool> Changed;

        public void SetAggregationMode(bool isAggregatedModeEnabled)
        {
            IsAggregatedModeEnabled = isAggregatedModeEnabled;
        }
    }
}
