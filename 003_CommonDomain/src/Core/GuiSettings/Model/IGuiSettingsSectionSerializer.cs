/*
 * Offers two reading forms, bytes or a stream, to match one writing form that returns bytes.
 */
using System.IO;

namespace Core.GuiSettings.Model
{
    public interface IGuiSettingsSectionSerializer
    {
        byte[] Serialize(ISettingsSection section);

        ISettingsSection Deserialize(byte[] bytes);

        ISettingsSection Deserialize(Stream stream);
    }
}
