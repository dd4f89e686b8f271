/*
 * File-backed chart source cache holding untyped data. Load may return null, and SaveAsync returns
 * nothing to await. Remove takes just a symbol name.
 */
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using JetBrains.Annotations;

namespace Common.Infrastructure.Server.ChartSource.Cache;

public interface IChartSourceFileCacheProvider
{
    [CanBeNull]
    IChartSourceData Load(string symbolName, ChartFramePeriod framePeriod);

    void SaveAsync(string symbolName, ChartFramePeriod framePeriod, [NotNull] IChartSourceData data);
    void Remove(string       symbolName);
}
