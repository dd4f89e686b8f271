/*
 * Edits an indicator parameter whose value is a MovingAverageType. It offers every enum value as a
 * choice. Each change of Value is forwarded to the chart settings service under the indicator's
 * instance id and the parameter's property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Threading;
using dorlaTor.API;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public class MovingAverageParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private readonly string _instanceId;
        private readonly IMainThreadChartSettingsService _mainThreadChartSettingsService;
        /// <summary>
        /// The value is held in a thread-safe field. The field calls OnValueChanged when it is set,
        /// which pushes the new choice to the settings service.
        /// </summary>
        private readonly IMobileThreadSafeField<MovingAverageType> _value;

        public MovingAverageParameterViewModel(
            string instanceId,
            IParameterMetadata parameter,
            object value,
            IMainThreadChartSettingsService mainThreadChartSettingsService)
        {
            _instanceId = instanceId;
            _mainThreadChartSettingsService = mainThreadChartSettingsService;

            // The cast unboxes the object, so it must actually hold a MovingAverageType. Any other
            // boxed type throws InvalidCastException.
            _value = MobileThreadSafeFields.CreateMutable(this, (MovingAverageType) value, OnValueChanged);
            // The choice list is built once per editor.
            MovingAverageTypes = GetAllMovingAverageTypes();

            Name = parameter.PropertyName;
            FriendlyName = parameter.FriendlyName;
        }

        public string FriendlyName { get; }
        public IEnumerable<MovingAverageType> MovingAverageTypes { get; }

        public MovingAverageType Value
        {
            get => _value.Get();
            set => _value.Set(value);
        }

        public string Name { get; }

        private static IEnumerable<MovingAverageType> GetAllMovingAverageTypes() => Enum
            .GetValues(typeof(MovingAverageType))
            .Cast<MovingAverageType>()
            .ToArray();

        private void OnValueChanged(MovingAverageType latestValue)
        {
            // Name is the metadata PropertyName, which is the same key the indicator settings use
            // for their parameter values.
            _mainThreadChartSettingsService.UpdateParameterValue(_instanceId, Name, latestValue);
        }

        public new void Dispose()
        {
            _value.Dispose();
        }
    }
}
