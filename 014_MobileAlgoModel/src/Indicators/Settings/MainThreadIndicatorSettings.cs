/*
 * Holds an indicator's metadata, instance id, parameter values and line styles. Changes go only
 * through the explicit IMutableIndicatorSettings members. Each change swaps in a new object
 * instead of editing the old one, then raises the matching event after the swap so handlers read
 * the new state. A reader that kept the previous list or dictionary keeps its old snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Indicators.Settings {
    public class MainThreadIndicatorSettings : IMainThreadIndicatorSettings {
        public MainThreadIndicatorSettings(IIndicatorMetadata metadata, string instanceId, IReadOnlyDictionary<string, object> parameterValues, IReadOnlyList<IndicatorLineStyle> lineStyles) {
            Metadata = metadata;
            InstanceId = instanceId;
            ParameterValues = parameterValues;
            LineStyles = lineStyles;
        }

        public IIndicatorMetadata Metadata { get; private set; }
        public string InstanceId { get; private set; }
        public IReadOnlyDictionary<string, object> ParameterValues { get; private set; }

        public IReadOnlyList<IIndicatorLineStyle> LineStyles { get; private set; }

        void IMutableIndicatorSettings.UpdateParameterValues(Dictionary<string, object> parameterValues) {
            // The given dictionary is stored as passed, not copied.
            ParameterValues = parameterValues;
            ParameterValuesUpdated.Raise();
        }

        void IMutableIndicatorSettings.UpdateStyle(IIndicatorLineStyle lineStyle) {
            // Every style is rebuilt as a new IndicatorLineStyle. Fields come from lineStyle where
            // its Type matches and from the existing style otherwise; Type is always kept from the
            // existing style. A lineStyle whose Type matches nothing gives an equal list.
            LineStyles = LineStyles.Select(ls => new IndicatorLineStyle(ls.Type, lineStyle.Type == ls.Type ? lineStyle.Color : ls.Color, lineStyle.Type == ls.Type ? lineStyle.PlotType : ls.PlotType, lineStyle.Type == ls.Type ? lineStyle.LineDash : ls.LineDash,
                                                                        lineStyle.Type == ls.Type ? lineStyle.LineWidth : ls.LineWidth)).ToList();
            StyleUpdated.Raise();
        }

        public event Action ParameterValuesUpdated;
        public event Action StyleUpdated;
    }
}
