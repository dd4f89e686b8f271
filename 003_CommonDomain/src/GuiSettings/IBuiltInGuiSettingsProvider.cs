/*
 * Supplies a built-in settings version string and a sections provider.
 */
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    public interface IBuiltInGuiSettingsProvider
    {
        string Version { get; }

        IGuiSettingsSectionsProvider GuiSectionsProvider { get; }
    }
}
