/*
 * Supplies the GUI settings folder path through a get-or-create call.
 */
namespace Common.Domain.Application
{
    public interface IGUISettingsFolderPathService
    {
        string GetOrCreateGUISettingsFolder();
    }
}
