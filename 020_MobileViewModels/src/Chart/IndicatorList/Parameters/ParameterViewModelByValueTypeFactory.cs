/*
 * Chooses the parameter editor from the metadata's value type. Exact matches for int, double and
 * MovingAverageType are checked first, then any API data-series type. Each of these maps to one
 * method on IParameterViewModelFactory, which receives the instance id, the metadata and the
 * initial value unchanged. A value type outside these four cases throws
 * ArgumentOutOfRangeException.
 */
using System;
using Core.Container.Attributes;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;
using dorlaTor.API;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    [Export(InstanceKind.Single, "Chart", typeof(IParameterViewModelByValueTypeFactory))]
    public class ParameterViewModelByValueTypeFactory : IParameterViewModelByValueTypeFactory
    {
        private readonly IParameterViewModelFactory _parameterViewModelFactory;

        public ParameterViewModelByValueTypeFactory(IParameterViewModelFactory parameterViewModelFactory)
        {
            _parameterViewModelFactory = parameterViewModelFactory;
        }

        public INamedParameterViewModel Create(string instanceId, IParameterMetadata parameter, object value)
        {
            if (parameter.ValueType == typeof(int))
            {
                return _parameterViewModelFactory.CreateIntegerParameter(instanceId, parameter, value);
            }

            if (parameter.ValueType == typeof(double))
            {
                return _parameterViewModelFactory.CreateDoubleParameter(instanceId, parameter, value);
            }

            if (parameter.ValueType == typeof(MovingAverageType))
            {
                return _parameterViewModelFactory.CreateMovingAverageParameter(instanceId, parameter, value);
            }

            // Data-series parameters are edited as a choice of price source.
            if (parameter.ValueType.IsApiDataSeries())
            {
                return _parameterViewModelFactory.CreateSourceParameter(instanceId, parameter, value);
            }

            throw new ArgumentOutOfRangeException();
        }
    }
}
