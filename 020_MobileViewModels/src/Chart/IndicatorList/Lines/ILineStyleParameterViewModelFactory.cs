/*
 * Creates one parameter view model for each line style property: color, dash or width. Each is
 * tied to a drawing instance id and an indicator line style. All three methods return the same
 * named parameter type, so a caller can collect the results in one list.
 */
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    public interface ILineStyleParameterViewModelFactory
    {
        INamedParameterViewModel CreateColorParameter(string instanceId,
                                                      IIndicatorLineStyle indicatorLineStyle);

        INamedParameterViewModel CreateLineDashParameter(string instanceId,
                                                         IIndicatorLineStyle indicatorLineStyle);

        INamedParameterViewModel CreateLineWidthParameter(string instanceId,
                                                          IIndicatorLineStyle indicatorLineStyle);
    }
}
