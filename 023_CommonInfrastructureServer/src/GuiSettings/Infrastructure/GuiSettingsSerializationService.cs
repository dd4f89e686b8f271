/*
 * Provides JSON serialization for GUI settings by reusing the base service's serializer settings
 * and adding the time frame converter to its converter list.
 */
using Common.Infrastructure.Connection.JsonSerialization;
using Common.Domain.GuiSettings;

namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    using Newtonsoft.Json;

    public class GuiSettingsSerializationService : JsonSerializationService, IGuiSettingsSerializationService
    {
        public GuiSettingsSerializationService() : base()
        {
            JsonSerializerSettings.Converters.Add(new GuiSettingsTimeFrameConverter());
        }
    }
}
