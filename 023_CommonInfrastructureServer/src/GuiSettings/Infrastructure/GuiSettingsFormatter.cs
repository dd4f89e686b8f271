/*
 * Turns GUI settings objects into UTF-8 bytes and back, and delegates the JSON work to the
 * injected serialization service. Serialize produces JSON and then encodes it. Deserialize decodes
 * the whole array, optionally logs the raw JSON, and then parses it into TGuiSettings.
 */
using System.Text;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.GuiSettings.Model;
using Common.Domain.Application.Configuration;
using Common.Domain.GuiSettings;

namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    /// <summary>
    /// Gui settings formatter.
    /// </summary>
    public class GuiSettingsFormatter<TGuiSettings> : IGuiSettingsFormatter<TGuiSettings>
        where TGuiSettings : IGuiSettings
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettingsSerializationService _guiSettingsSerializationService;

        /// <summary>
        /// As a static field of a generic class, one logger exists per closed TGuiSettings type;
        /// nameof drops the type argument, so every one of them is named GuiSettingsFormatter.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GuiSettingsFormatter<TGuiSettings>));

        /// <inheritdoc />
        public GuiSettingsFormatter(IGuiSettingsSerializationService guiSettingsSerializationService, IBuildConfiguration buildConfiguration)
        {
            _guiSettingsSerializationService = guiSettingsSerializationService;
            _buildConfiguration = buildConfiguration;
        }

        /// <inheritdoc />
        public byte[] Serialize(TGuiSettings guiSettings)
        {
            string json = _guiSettingsSerializationService.Serialize(guiSettings);

            return Encoding.UTF8.GetBytes(json);
        }

        /// <inheritdoc />
        public TGuiSettings Deserialize(byte[] bytes)
        {
            var data = Encoding.UTF8.GetString(bytes, 0, bytes.Length);

            // The full JSON text is logged only when the build configuration turns on test tools.
            if (_buildConfiguration.ShowTestTools)
            {
                _logger.Info($"Json gui settings to be deserialized: {data}");
            }

            return _guiSettingsSerializationService.Deserialize<TGuiSettings>(data);
        }
    }
}
