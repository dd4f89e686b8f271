/*
 * Holds an indicator's metadata, instance id, parameter values and line styles, the object that
 * SynchronizeIndicatorLineStylesUIThreadService and
 * SynchronizeIndicatorParameterValuesUIThreadService listen to. Updates go only through the
 * explicit IMutableIndicatorSettings members; each one replaces the stored reference and then
 * raises its event. Unlike MainThreadIndicatorSettings, a style update keeps the existing style
 * objects for the lines that did not change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Indicators.Settings {
    public class UIThreadIndicatorSettings : IUIThreadIndicatorSettings {
        public UIThreadIndicatorSettings(IIndicatorMetadata metadata, string instanceId, IReadOnlyDictionary<string, object> parameterValues, IReadOnlyList<IndicatorLineStyle> lineStyles) {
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
            // The dictionary reference is stored as passed, so later changes the caller makes to
            // it show through ParameterValues.
            ParameterValues = parameterValues;
            ParameterValuesUpdated.Raise();
        }

        void IMutableIndicatorSettings.UpdateStyle(IIndicatorLineStyle updatedLineStyle) {
            // The list is replaced, not edited, so a caller iterating the old list is not
            // disturbed.
            LineStyles = LineStyles.Select(sourceLineStyle => CreateIndicatorLineStyle(updatedLineStyle, sourceLineStyle)).ToList();
            StyleUpdated.Raise();
        }

        private static IIndicatorLineStyle CreateIndicatorLineStyle(IIndicatorLineStyle updatedLineStyle, IIndicatorLineStyle sourceLineStyle) {
            // Lines are matched by Type alone; a matching line takes all four visual fields from
            // the update but keeps its own Type.
            var isUpdatedLineStyle = updatedLineStyle.Type == sourceLineStyle.Type;
            if (isUpdatedLineStyle) {
                return new IndicatorLineStyle(sourceLineStyle.Type, updatedLineStyle.Color, updatedLineStyle.PlotType, updatedLineStyle.LineDash, updatedLineStyle.LineWidth);
            }

            return sourceLineStyle;
        }

        public event Action ParameterValuesUpdated;
        public event Action StyleUpdated;

    }
}
