/*
 * Turns one indicator line style into an array of named parameter view models for an instance,
 * with the indicator's metadata passed alongside.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    public interface ILineStyleParametersFactory
    {
        INamedParameterViewModel[] Create(string instanceId,
                                          IIndicatorLineStyle lineStyle,
                                          IIndicatorMetadata indicatorMetadata);
    }
}
