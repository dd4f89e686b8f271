/*
 * Settings storage that returns typed GUI settings sections, fed by a section provider set through
 * SetSectionProvider.
 */
using Common.Domain.Application.Ready;
using Core.GuiSettings.Model;

namespace Common.Domain.Repositories
{
    public interface ICIdGuiSettingsStorage : IReadyStatusProviderExtended
    {
        T GetSection<T>() where T : ISettingsSection;

        void SetSectionProvider(IGuiSettingsSectionsProvider sectionsProvider);
    }
}
