using Common.Domain.GuiSettings;
using Common.Domain.JsonSerialization;

namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    /// <summary>
    /// Serializes GUI settings to and from JSON.
    /// </summary>
    public interface IGuiSettingsSerializationService : IJsonSerializationService
    {
    }
}
