/*
 * Builds one close request per source position, as the plain factory does. It also sets on each
 * request the aggregate's estimated close price as the desired VWAP, the check tolerance from the
 * quick-trade settings and a shared close-with position id.
 */
using System.Linq;
using Common.Domain.Trading;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Domain.Trading.Positions.Aggregation;
using Core.Framework.Extension.Connection;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated.Elronex
{
    public class ElronexCloseAggregatedPositionsParametersFactory : ICloseAggregatedPositionsParametersFactory
    {
        private readonly IQuickTradeCheckToleranceSettingsService _quickTradeCheckToleranceSettingsService;

        public ElronexCloseAggregatedPositionsParametersFactory(IQuickTradeCheckToleranceSettingsService quickTradeCheckToleranceSettingsService)
        {
            _quickTradeCheckToleranceSettingsService = quickTradeCheckToleranceSettingsService;
        }

        public ClosePositionParameter[] Create(IAggregatedPosition aggregatedPosition, string methodName)
        {
            // Every request points at the first source position's id. First throws
            // InvalidOperationException if the aggregate has no source positions.
            var closeWithPositionId = aggregatedPosition.SourcePositions.First().Id;

            return aggregatedPosition.SourcePositions.Select(position =>
            {
                // CheckTolerance is read for each request, so it reflects the settings service's
                // value at the moment Create runs.
                var closePositionParameter = new ClosePositionParameter(position, methodName, VwapCalculationMode.LiveData)
                {
                    DesiredVwap = aggregatedPosition.EstimatedClosePrice,
                    CheckTolerance = _quickTradeCheckToleranceSettingsService.CheckTolerance,
                    CloseWithPositionId = closeWithPositionId
                };

                return closePositionParameter;
            }).ToArray();
        }
    }
}
