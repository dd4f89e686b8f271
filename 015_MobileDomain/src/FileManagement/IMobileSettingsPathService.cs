/*
 * Returns a settings directory path as a string through GetOrCreateSettingsDirectory.
 */
namespace Mobile.Domain.FileManagement
{
    public interface IMobileSettingsPathService
    {
        string GetOrCreateSettingsDirectory();
    }
}
