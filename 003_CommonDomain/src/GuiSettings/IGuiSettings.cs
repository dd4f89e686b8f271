/*
 * Settings section of type TSection, offered together with readiness status.
 */
using Common.Domain.Application.Ready;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    public interface IGuiSettings<TSection> : IReadyStatusProviderExtended where TSection : ISettingsSection
    {
        TSection Section { get; }
    }
}
