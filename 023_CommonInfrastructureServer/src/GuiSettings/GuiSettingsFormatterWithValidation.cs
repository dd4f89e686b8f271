/*
 * Wraps the plain GUISettings formatter so that each deserialized settings object has its demo and
 * live deposit-currency sections filled in if empty and is then checked by a validator before it
 * is returned.
 */
using Common.Infrastructure.Server.GuiSettings.Infrastructure;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.Single, typeof(IGuiSettingsFormatterWithValidation))]
    public class GuiSettingsFormatterWithValidation : IGuiSettingsFormatterWithValidation
    {
        private readonly IGuiSettingsFormatter<GUISettings> _guiSettingsFormatter;
        private readonly IGuiSettingsValidator _validator;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GuiSettingsFormatterWithValidation");

        public GuiSettingsFormatterWithValidation(
            IGuiSettingsFormatter<GUISettings> guiSettingsFormatter,
            IGuiSettingsValidatorFactory validatorFactory)
        {
            _guiSettingsFormatter = guiSettingsFormatter;
            // The validator is made once here and reused by every Deserialize call on this
            // instance.
            _validator = validatorFactory.Create();
        }

        public GUISettings Deserialize(byte[] bytes)
        {
            var settings = _guiSettingsFormatter.Deserialize(bytes);
            // Both defaulting steps run before validation, so the validator checks the settings
            // exactly as they will be returned; a failed check throws and no settings come back.
            settings.SetDemoDepositCurrenciesSettingsSectionIfEmpty(_logger);
            settings.SetLiveDepositCurrenciesSettingsSectionIfEmpty(_logger);
            _validator.ThrowExceptionIfNotValid(settings);
            return settings;
        }
    }
}
