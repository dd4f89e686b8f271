/*
 * Exposes one read-only flag, AlreadyUsedMountableAppDataDirectory.
 */
namespace Mobile.Domain.FileManagement
{
    public interface IAlreadyUsedMountableAppDataFolderService
    {
        bool AlreadyUsedMountableAppDataDirectory { get; }
    }
}
