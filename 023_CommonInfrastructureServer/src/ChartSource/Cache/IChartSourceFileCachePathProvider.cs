/*
 * Exposes the folder path used for one symbol's file cache.
 */
namespace Common.Infrastructure.Server.ChartSource.Cache;

public interface IChartSourceFileCachePathProvider
{
    string GetSymbolFolderPath(string symbolName);
}
