/*
 * Wraps a settings object and its version string into a sections provider.
 */
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    public interface IInMemoryGuiSettingsSectionsProviderFactory
    {
        IGuiSettingsSectionsProvider Create(GUISettings settings, string version);
    }
}
