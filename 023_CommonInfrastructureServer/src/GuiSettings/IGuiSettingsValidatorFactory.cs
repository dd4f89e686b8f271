/*
 * Produces a settings validator through a parameterless Create method.
 */
using Common.Infrastructure.Server.GuiSettings.Infrastructure;

namespace Common.Infrastructure.Server.GuiSettings
{
    public interface IGuiSettingsValidatorFactory
    {
        IGuiSettingsValidator Create();
    }
}
