/*
 * Sits on top of the file cache and limits chart data to the most recent MaxBarCacheSize bars,
 * both after loading and before saving. Updates with no bars are skipped, trimmed data goes to the
 * file provider's asynchronous save, and cleaning removes a symbol's whole cache.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.ChartSource.Cache
{
    [Export(InstanceKind.Single, typeof(IChartSourceCacheProvider))]
    public class ChartSourceCacheProvider : IChartSourceCacheProvider
    {
        /// <summary>
        /// Example: data with 2500 bars is trimmed to the last 2000, indices 500 through 2499.
        /// </summary>
        public const int MaxBarCacheSize = 2000;

        private readonly IChartSourceFileCacheProvider _chartSourceFileCacheProvider;

        public ChartSourceCacheProvider(IChartSourceFileCacheProvider chartSourceFileCacheProvider)
        {
            _chartSourceFileCacheProvider = chartSourceFileCacheProvider;
        }

        public T LoadCache<T>(string symbolName, ChartFramePeriod framePeriod)
            where T : class, IChartSourceData
        {
            // Gives null when the file provider returns null or when the loaded data is not a T.
            return DecreaseToMaxBarCacheSizeIfNeeded<T>(_chartSourceFileCacheProvider.Load(symbolName, framePeriod));
        }

        public void UpdateCache<T>(string symbolName, ChartFramePeriod framePeriod, T data)
            where T : class, IChartSourceData
        {
            // Empty data is never written, so an existing cache file stays as it is.
            if (data.Count == 0)
            {
                return;
            }

            data = DecreaseToMaxBarCacheSizeIfNeeded<T>(data);
            _chartSourceFileCacheProvider.SaveAsync(symbolName, framePeriod, data);
        }

        public void CleanCache(string symbolName)
        {
            _chartSourceFileCacheProvider.Remove(symbolName);
        }

        private static T DecreaseToMaxBarCacheSizeIfNeeded<T>(IChartSourceData data)
            where T : class, IChartSourceData
        {
            // The start index Count minus MaxBarCacheSize keeps the newest bars, e.g. Count 2001
            // starts at 1. Data with 2000 bars or fewer passes through unchanged, and 'as' gives
            // null when the result is not a T.
            return data != null && data.Count > MaxBarCacheSize
                ? data.GetRange(data.Count - MaxBarCacheSize, MaxBarCacheSize) as T
                : data as T;
        }
    }
}
