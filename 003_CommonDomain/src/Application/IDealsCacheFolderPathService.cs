/*
 * Supplies two cache folder paths, one for deals and one for light deals.
 */
namespace Common.Domain.Application
{
    public interface IDealsCacheFolderPathService
    {
        string GetDealsCacheFolder();
        string GetLightDealsCacheFolder();
    }
}
