/*
 * Pairs chart data with its cache file path; both are set once in the constructor and cannot
 * change.
 */
using Common.Domain.ChartSource;

namespace Common.Infrastructure.Server.ChartSource.Cache
{
    public class ChartSourceDataWrapper
    {
        public ChartSourceDataWrapper(string filePath, IChartSourceData data)
        {
            FilePath = filePath;
            Data = data;
        }

        public string FilePath { get; }

        public IChartSourceData Data { get; }
    }
}
