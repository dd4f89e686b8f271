/*
 * UI-thread message carrying new parameter values, keyed by string, for one indicator instance;
 * the dictionary is shared, not copied.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public class ParameterValuesChangedMessage : IToUIThreadMessage
    {
        public ParameterValuesChangedMessage(string instanceId, Dictionary<string, object> values)
        {
            InstanceId = instanceId;
            Values = values;
        }

        public string InstanceId { get; }
        public Dictionary<string, object> Values { get; }
    }
}
