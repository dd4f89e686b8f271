/*
 * Creates a named parameter view model for an instance from parameter metadata and a value passed
 * as object.
 */
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    public interface IParameterViewModelByValueTypeFactory
    {
        INamedParameterViewModel Create(string instanceId,
                                        IParameterMetadata parameter,
                                        object value);
    }
}
