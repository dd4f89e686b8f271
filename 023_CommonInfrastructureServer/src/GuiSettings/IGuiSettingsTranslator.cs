/*
 * Converts one protobuf settings response into the domain GUISettings model.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    public interface IGuiSettingsTranslator
    {
        GUISettings ToDomain(ProtoCIDGetGuiSettingsRes response);
    }
}
