/*
 * Checks a GUISettings object and signals any problem by throwing rather than by returning a
 * result. ThrowExceptionIfNotValid runs four checks in a fixed order: format, then broker name,
 * then chart indicators, then deposit currencies. Only the first failure is reported. The expected
 * broker name is supplied through the constructor.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.ChartSettings;

namespace Common.Infrastructure.Server.GuiSettings.Infrastructure
{
    using Core.GuiSettings.Kyc;

    public class GuiSettingsValidator : IGuiSettingsValidator
    {
        /// <summary>
        /// The only accepted format number; any other value of settings.Format makes validation
        /// throw NotSupportedException.
        /// </summary>
        const int SupportedFormat = 1;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GuiSettingsValidator));

        private readonly string _brokerName;

        public GuiSettingsValidator(string brokerName)
        {
            _brokerName = brokerName;
        }

        public void ThrowExceptionIfNotValid(GUISettings settings)
        {
            ThrowIfNotSupportedFormat(settings.Format);
            ThrowIfDifferentBroker(settings);
            ThrowIfGuiSettingsHaveInvalidIndicators(settings);
            ThrowIfDefaultDepositCurrencyIsEmpty(settings);
        }

        private static void ThrowIfDefaultDepositCurrencyIsEmpty(GUISettings settings)
        {
            // When the section is null, the null-conditional yields null and "?? true" makes it
            // throw, so a missing section fails like an empty currency; the live section is
            // checked before the demo one, and both use the same message.
            if (settings.LiveDepositCurrenciesSettingsSection?.DefaultDepositCurrency.IsNullOrEmpty() ?? true)
            {
                throw new InvalidOperationException("DefaultDepositCurrency is empty in GUI settings");
            }

            if (settings.DemoDepositCurrenciesSettingsSection?.DefaultDepositCurrency.IsNullOrEmpty() ?? true)
            {
                throw new InvalidOperationException("DefaultDepositCurrency is empty in GUI settings");
            }
        }

        private static void ThrowIfGuiSettingsHaveInvalidIndicators(GUISettings settings)
        {
            // settings.Charts and its ChartsSettings are read without a null check, so both must
            // be present; one chart with an invalid indicator is enough to throw.
            ChartSettings chart = settings.Charts.ChartsSettings.FirstOrDefault(GetChartSettingWithInvalidIndicator);
            if (chart != null)
            {
                throw new InvalidOperationException("There are chart setting with invalid indicator present in GUI settings");
            }
        }

        private void ThrowIfDifferentBroker(GUISettings settings)
        {
            string expectedBrokerName = _brokerName;
            string actualBrokerName = settings.ImmutableSimplifiedBrokerName;

            // Plain string inequality, so the comparison is ordinal and case-sensitive, and a null
            // actual name never matches a non-null expected name.
            if (actualBrokerName != expectedBrokerName)
            {
                string message = $"GUI Settings are from different broker. Expected broker: {expectedBrokerName}, Actual broker: {actualBrokerName}";

                // A null or empty broker name is not logged as an error, but it still throws
                // below.
                if (!string.IsNullOrEmpty(actualBrokerName))
                {
                    _logger.Error(message);
                }

                throw new InvalidOperationException(message);
            }
        }

        private static void ThrowIfNotSupportedFormat(int settingsFormat)
        {
            if (settingsFormat != SupportedFormat)
            {
                _logger.Warn("Expected GUI settings format: {0}, actual format: {1}", SupportedFormat, settingsFormat);
                throw new NotSupportedException("Not supported GUI settings format");
            }
        }

        private static bool GetChartSettingWithInvalidIndicator(ChartSettings chart)
        {
            return chart.Indicators.Any(indicator => indicator.Name == null || indicator.Guid == null);
        }
    }
}
