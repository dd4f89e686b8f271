/*
 * Creates view models for integer, double, moving average and source parameters. Each is built
 * from an instance id, parameter metadata and a value typed as object, so value types arrive boxed
 * and each method must interpret the value for its own kind.
 */
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public interface IParameterViewModelFactory
    {
        INamedParameterViewModel CreateIntegerParameter(string instanceId,
                                                               IParameterMetadata parameter,
                                                               object value);

        /// <summary>
        /// Only this method returns the typed number view model over double, not the plain named
        /// parameter type.
        /// </summary>
        INumberParameterViewModel<double> CreateDoubleParameter(string instanceId,
                                                                  IParameterMetadata parameter, 
                                                                  object value);

        INamedParameterViewModel CreateMovingAverageParameter(string instanceId,
                                                                     IParameterMetadata parameter,
                                                                     object value);

        INamedParameterViewModel CreateSourceParameter(string instanceId,
                                                              IParameterMetadata parameter,
                                                              object value);
    }
}
