/*
 * Exposes the app data folder path as a read-only string.
 */
namespace Mobile.Domain.FileManagement
{
    public interface IAppDataFolderPathService
    {
        string AppDataFolder { get; }
    }
}
