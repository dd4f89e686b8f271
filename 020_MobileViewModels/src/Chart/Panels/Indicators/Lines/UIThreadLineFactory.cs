/*
 * Builds a UIThreadLine from an indicator line style by passing on its type, the parameters from
 * ToLineParameters and its plot type; the container registers one shared instance.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Lines
{
    [Export(InstanceKind.Single, "Chart", typeof(IUIThreadLineFactory))]
    public class UIThreadLineFactory : IUIThreadLineFactory
    {
        public UIThreadLine Create(IIndicatorLineStyle indicatorLineStyle)
        {
            return new UIThreadLine(indicatorLineStyle.Type, indicatorLineStyle.ToLineParameters(), indicatorLineStyle.PlotType);
        }
    }
}
