/*
 * UI-thread message telling subscribers that the indicator with the given instance id now has the
 * given line style.
 */
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public class LineStylesChangedMessage : IToUIThreadMessage
    {
        public string InstanceId { get; }
        public IIndicatorLineStyle IndicatorLineStyle { get; }

        public LineStylesChangedMessage(string instanceId, IIndicatorLineStyle indicatorLineStyle)
        {
            InstanceId = instanceId;
            IndicatorLineStyle = indicatorLineStyle;
        }
    }
}
