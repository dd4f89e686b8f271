/*
 * Carries one indicator instance's ids, its values keyed by string and its line styles as a
 * message payload. The constructor keeps the given dictionary and list references, so later
 * changes to them show through.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages
{
    public class IndicatorData
    {
        public IndicatorData(string instanceId, string typeId, Dictionary<string, object> values,
            IReadOnlyList<IndicatorLineStyle> lineStyles)
        {
            InstanceId = instanceId;
            TypeId = typeId;
            Values = values;
            LineStyles = lineStyles;
        }

        public string InstanceId { get; }
        public string TypeId { get; }
        public Dictionary<string, object> Values { get; }
        public IReadOnlyList<IndicatorLineStyle> LineStyles { get; }
    }
}
