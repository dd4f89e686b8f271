/*
 * UI-thread message naming, by instance id, the indicator instance that was removed.
 */
namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public class IndicatorRemovedMessage : IToUIThreadMessage
    {
        public string InstanceId { get; }

        public IndicatorRemovedMessage(string instanceId)
        {
            InstanceId = instanceId;
        }
    }
}
