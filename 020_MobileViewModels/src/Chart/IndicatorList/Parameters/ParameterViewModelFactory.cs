/*
 * Builds the concrete parameter editors. Numeric editors get their step and bounds from the
 * metadata, plus a validator and a callback that writes each new value to the chart settings
 * service by instance id and property name. Moving-average and source editors are constructed
 * directly with the service. The factory holds no per-indicator state; each editor captures its
 * own instanceId and parameter.
 */
using System;
using Core.Container.Attributes;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    [Export(InstanceKind.Single, "Chart", typeof(IParameterViewModelFactory))]
    public class ParameterViewModelFactory : IParameterViewModelFactory
    {
        private readonly DoubleParameterViewModelValidator _doubleParameterViewModelValidator;
        private readonly IntegerParameterViewModelValidator _integerParameterViewModelValidator;
        private readonly IMainThreadChartSettingsService _mainThreadChartSettingsService;

        public ParameterViewModelFactory(
            IMainThreadChartSettingsService mainThreadChartSettingsService,
            IntegerParameterViewModelValidator integerParameterViewModelValidator,
            DoubleParameterViewModelValidator doubleParameterViewModelValidator)
        {
            _mainThreadChartSettingsService = mainThreadChartSettingsService;
            _integerParameterViewModelValidator = integerParameterViewModelValidator;
            _doubleParameterViewModelValidator = doubleParameterViewModelValidator;
        }

        public INamedParameterViewModel CreateIntegerParameter(string instanceId, IParameterMetadata parameter, object value)
        {
            var step = Convert.ToInt32(parameter.Step);
            // A missing bound falls back to the full int range.
            var minValue = parameter.MinValue != null ? Convert.ToInt32(parameter.MinValue) : int.MinValue;
            var maxValue = parameter.MaxValue != null ? Convert.ToInt32(parameter.MaxValue) : int.MaxValue;

            if (!int.TryParse(value.ToString(), out var parameterValue))
            {
                parameterValue = maxValue;
            }

            return new NumberParameterViewModel<int>(
                _integerParameterViewModelValidator,
                parameterValue,
                parameter.FriendlyName,
                newValue => _mainThreadChartSettingsService.UpdateParameterValue(instanceId, parameter.PropertyName, newValue),
                step,
                minValue,
                maxValue);
        }

        public INumberParameterViewModel<double> CreateDoubleParameter(string instanceId, IParameterMetadata parameter, object value)
        {
            var step = Convert.ToDouble(parameter.Step);
            // The bounds are limited to the int range even though the values are doubles. For
            // example, a MaxValue of 1e12 becomes 2147483647, and a null MaxValue becomes
            // int.MaxValue.
            var minValue = ConvertMinimumValueToDoubleWithRangeOfIntegerType(parameter.MinValue);
            var maxValue = ConvertMaximumValueToDoubleWithRangeOfIntegerType(parameter.MaxValue);

            // The initial value is clamped into [min, max]. For example, with min 1 and max 100, a
            // value of 0.5 becomes 1 and 250 becomes 100.
            var parameterValue = Convert.ToDouble(value);
            parameterValue = Math.Max(parameterValue, minValue);
            parameterValue = Math.Min(parameterValue, maxValue);

            return new NumberParameterViewModel<double>(
                _doubleParameterViewModelValidator,
                parameterValue,
                parameter.FriendlyName,
                newValue => _mainThreadChartSettingsService.UpdateParameterValue(instanceId, parameter.PropertyName, newValue),
                step,
                minValue,
                maxValue);
        }

        public INamedParameterViewModel CreateMovingAverageParameter(string instanceId, IParameterMetadata parameter, object value) =>
            new MovingAverageParameterViewModel(instanceId, parameter, value, _mainThreadChartSettingsService);

        public INamedParameterViewModel CreateSourceParameter(string instanceId, IParameterMetadata parameter, object value) =>
            new SourceParameterViewModel(instanceId, parameter, value, _mainThreadChartSettingsService);

        /// <summary>
        /// If maxValue is present, the result is the smaller of it and int.MaxValue.
        /// </summary>
        private static double ConvertMaximumValueToDoubleWithRangeOfIntegerType(object maxValue) =>
            maxValue == null ? int.MaxValue : Math.Min(Convert.ToDouble(maxValue), int.MaxValue);

        /// <summary>
        /// If minValue is present, the result is the larger of it and int.MinValue.
        /// </summary>
        private static double ConvertMinimumValueToDoubleWithRangeOfIntegerType(object minValue) =>
            minValue == null ? int.MinValue : Math.Max(Convert.ToDouble(minValue), int.MinValue);
    }
}
