/*
 * The trade statistics cache folder, through a plain lookup or a get-or-create call.
 */
namespace Common.Domain.Application
{
    public interface ITradeStatisticCacheFolderPathService
    {
        string GetStatisticCacheFolder();
        string GetOrCreateStatisticCacheFolder();
    }
}
