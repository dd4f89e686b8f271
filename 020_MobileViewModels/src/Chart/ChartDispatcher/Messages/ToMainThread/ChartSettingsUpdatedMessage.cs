/*
 * Main-thread message carrying the chart's updated ChartOption value.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToMainThread
{
    public class ChartSettingsUpdatedMessage : IToMainThreadMessage
    {
        public ChartSettingsUpdatedMessage(ChartOption chartOption)
        {
            ChartOption = chartOption;
        }

        public ChartOption ChartOption { get; }
    }
}
