/*
 * Edits the price-source parameter of an indicator. It offers a fixed list of Open, High, Low and
 * Close. Each change of Value is forwarded to the chart settings service under the indicator's
 * instance id and the parameter's property name.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public class SourceParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private readonly string _instanceId;
        private readonly IMainThreadChartSettingsService _mainThreadChartSettingsService;
        private readonly IMobileThreadSafeField<string> _value;

        public SourceParameterViewModel(
            string instanceId,
            IParameterMetadata parameter,
            object value,
            IMainThreadChartSettingsService mainThreadChartSettingsService)
        {
            _instanceId = instanceId;
            _mainThreadChartSettingsService = mainThreadChartSettingsService;
            // The value is cast to string, so a non-string value throws InvalidCastException,
            // while null stays null. Setting the field later calls OnValueChanged.
            _value = MobileThreadSafeFields.CreateMutable(this, (string) value, OnValueChanged);

            Sources = GetAllSourceNames();
            Name = parameter.PropertyName;
            FriendlyName = parameter.FriendlyName;
        }

        public string FriendlyName { get; }

        public string Value
        {
            get => _value.Get();

            // The setter is marked as used implicitly. Any write goes through the thread-safe
            // field and therefore reaches the settings service.
            [UsedImplicitly]
            set => _value.Set(value);
        }

        public IEnumerable<string> Sources { get; }
        public string Name { get; }

        /// <summary>
        /// These names match the keys of the formatter's source mapping. In the short format they
        /// become O, H, L and C.
        /// </summary>
        private static IEnumerable<string> GetAllSourceNames()
        {
            return new[]
            {
                "Open",
                "High",
                "Low",
                "Close"
            };
        }

        private void OnValueChanged(string latestValue)
        {
            // Name is the metadata PropertyName, which is the key the settings service updates.
            _mainThreadChartSettingsService.UpdateParameterValue(_instanceId, Name, latestValue);
        }

        public new void Dispose()
        {
            _value.Dispose();
        }
    }
}
