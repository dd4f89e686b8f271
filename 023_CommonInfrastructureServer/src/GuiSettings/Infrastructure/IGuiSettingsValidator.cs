/*
 * Returns nothing, so a validation failure can surface only as an exception.
 */
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    public interface IGuiSettingsValidator
    {
        void ThrowExceptionIfNotValid(GUISettings settings);
    }
}
