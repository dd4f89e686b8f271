/*
 * UI-thread message carrying a full indicator data array for reload; the array is kept, not
 * copied.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public class IndicatorsReloadMessage : IToUIThreadMessage
    {
        public IndicatorsReloadMessage(IndicatorData[] indicators)
        {
            Indicators = indicators;
        }

        public IndicatorData[] Indicators { get; }
    }
}
