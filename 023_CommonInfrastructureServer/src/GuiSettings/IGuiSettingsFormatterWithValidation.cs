/*
 * Turns a byte array into a settings object, and only this read direction is declared.
 */
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    public interface IGuiSettingsFormatterWithValidation
    {
        GUISettings Deserialize(byte[] bytes);
    }
}
