/*
 * Creates a chart source origin for a symbol and frame period, reading data through the given
 * chart source repository.
 */
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;

namespace Common.Infrastructure.Server.ChartSource;

public interface IChartSourceOriginFactory
{
    IChartSourceOrigin Create(string symbolName, ChartFramePeriod framePeriod, IChartSourceRepository chartSourceRepository);
}
