/*
 * Supplies the folder path used for caching trend bars, as a string.
 */
namespace Common.Infrastructure.Server.Trendbars;

public interface ITrendBarsCachePathService
{
    string GetOrCreateTrendBarCacheFolderPath();
}
