/*
 * Turns a ProtoCIDGetGuiSettingsRes message into GUISettings. The Settings payload is inflated by
 * the zip service when possible, and the resulting bytes go through the validating formatter.
 */
using System;
using Common.Infrastructure.Server.GuiSettings.Infrastructure;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.Single, typeof(IGuiSettingsTranslator))]
    public class GuiSettingsTranslator : IGuiSettingsTranslator
    {
        private readonly IGuiSettingsFormatterWithValidation _guiSettingsFormatter;
        private readonly IZipArchiverService _zipArchiverService;

        public GuiSettingsTranslator(IGuiSettingsFormatterWithValidation guiSettingsFormatter, IZipArchiverService zipArchiverService)
        {
            _guiSettingsFormatter = guiSettingsFormatter;
            _zipArchiverService = zipArchiverService;
        }

        public GUISettings ToDomain(ProtoCIDGetGuiSettingsRes proto)
        {
            byte[] settingsBinary;
            try
            {
                // Any exception from inflating is taken as a sign that the payload was not
                // compressed: a warning with the exception is logged and the raw bytes are used as
                // they are.
                settingsBinary = _zipArchiverService.UnzipBytesViaInflater(proto.Settings);                
            }
            catch (Exception e)
            {
                _logger.Warn($"Possibly, unzipped settings was received.\n {e}");
                settingsBinary = proto.Settings;
            }                
            // Exceptions from deserialization or validation are not caught here and reach the
            // caller.
            return _guiSettingsFormatter.Deserialize(settingsBinary);
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GuiSettingsTranslator));
    }
}
