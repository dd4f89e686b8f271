/*
 * Builds the array of close-position parameters for an aggregated position, passing along a method
 * name string that the caller supplies.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated 
{
    using Common.Domain.Trading.Parameters;
    using Common.Domain.Trading.Positions.Aggregation;

    public interface ICloseAggregatedPositionsParametersFactory 
    {
        ClosePositionParameter[] Create(IAggregatedPosition aggregatedPosition, string methodName);
    }
}
