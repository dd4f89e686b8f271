/*
 * Returns the bonus cache folder path through a single parameterless call.
 */
namespace Common.Infrastructure.Server.Services
{
    public interface IBonusTransactionFolderPathService
    {
        string GetOrCreateBonusesCacheFolder();
    }
}
