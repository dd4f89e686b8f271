/*
 * Pairs a synchronous Load with an asynchronous StoreAsync that takes a version and settings.
 * Properties expose the version, whether storage is empty, and a sections provider.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    public interface ILocalGuiSettingsStorage
    {
        string Version { get; }

        bool IsEmpty { get; }

        IGuiSettingsSectionsProvider SectionsProvider { get; }

        Task StoreAsync(string version, GUISettings guiSettings);

        void Load();
    }
}
