namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    using System;
    using Core.GuiSettings.Model.ChartSettings;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    internal class GuiSettingsTimeFrameConverter : StringEnumConverter
    {
        /// <summary>
        /// Any failure reading a time frame value, such as an unknown name, returns
        /// GuiSettingsTimeFrame.Hour6 instead of throwing, so one bad value does not abort
        /// deserialization of all the settings.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (Exception)
            {
                // Because on webui we supply the hole enum range to the server, when recieving the settings from the hub, it does not know the TimeFrame.Hour6 enum value.
                // Because unhandled exception on native xamarin app on the hub is tearing down the service in the deserialization process,
                // we are handling this situatiuation by simply returning GuiSettingsTimeFrame.Hour6 instead. 
                return GuiSettingsTimeFrame.Hour6;
            }
        }

        /// <summary>
        /// Applies only to GuiSettingsTimeFrame; other enums keep their default JSON handling.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(GuiSettingsTimeFrame);
        }
    }
}
