/*
 * Builds one close request per source position of an aggregated position, each with the given
 * method name and live-data VWAP calculation. An aggregate with no source positions yields an
 * empty array.
 */
using System.Linq;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    public class CloseAggregatedPositionsParametersFactory : ICloseAggregatedPositionsParametersFactory
    {
        public ClosePositionParameter[] Create(IAggregatedPosition aggregatedPosition, string methodName)
        {
            return aggregatedPosition.SourcePositions.Select(position =>
            {
                return new ClosePositionParameter(position, methodName, VwapCalculationMode.LiveData);
            }).ToArray();
        }
    }
}
