/*
 * Typed cache of chart source data keyed by symbol name and frame period. LoadCache may return
 * null, and UpdateCache expects non-null data. CleanCache takes only a symbol name, with no
 * period.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.Cache;

public interface IChartSourceCacheProvider
{
    [CanBeNull]
    T LoadCache<T>(string symbolName, ChartFramePeriod framePeriod)
        where T : class, IChartSourceData;

    void UpdateCache<T>(string symbolName, ChartFramePeriod framePeriod, [NotNull] T data)
        where T : class, IChartSourceData;

    void CleanCache(string symbolName);
}
