/*
 * Decides which positions a chart shows. A chart bound to one position id passes only that
 * position. Any other chart passes positions only while its Positions option is on. In both cases
 * the position's symbol must equal the chart's symbol.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
    public class ChartPositionFilter : IRepositoryItemsFilter<IPosition>
    {
        private readonly IChartContext _chartContext;

        public ChartPositionFilter(IChartContext chartContext)
        {
            _chartContext = chartContext;
        }

        public bool MatchesTheFilter(IPosition position)
        {
            bool hasPositionIdInChartContext = _chartContext.PositionId.HasValue;
            // Example: a context PositionId of 5 rejects a position with Id 7, and sends a
            // position with Id 5 on to the symbol check.
            bool positionIdMismatches = hasPositionIdInChartContext && position.Id != _chartContext.PositionId;

            // The Positions option is read from its main-thread value and only counts when no
            // position id is set.
            bool excludePositionFromUi = !hasPositionIdInChartContext &&
                                         !_chartContext.ThreadSafeChartContext.ChartOptionContext.MainThreadValue.HasFlag(ChartOption.Positions);

            if (positionIdMismatches || excludePositionFromUi)
                return false;
            
            // String.Equals on two strings is an ordinal, case-sensitive comparison of the symbol
            // names.
            if (!String.Equals(position.SymbolName, _chartContext.SymbolName))
                return false;

            return true;
        }

        public event Action Changed;
    }
}
