using Common.Domain.Trading.Positions.Aggregation;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>
    /// Service is always ready, no need to extend IReadyStatusProviderExtended
    /// </summary>
    public interface IMobileAggregatedPositionModeService : IAggregatedPositionStateProvider
    {
        /// <summary>
        /// Switches aggregated position mode on or off; the state is read through
        /// IAggregatedPositionStateProvider.
        /// </summary>
        void SetAggregationMode(bool isAggregatedModeEnabled);
    }
}
