/*
 * Declares Serialize and Deserialize between a settings type and a byte array, and the constraint
 * limits the type to IGuiSettings implementations.
 */
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    public interface IGuiSettingsFormatter<TGuiSettings>
        where TGuiSettings: IGuiSettings
    {
        byte[] Serialize(TGuiSettings guiSettings);
        TGuiSettings Deserialize(byte[] bytes);
    }
}
