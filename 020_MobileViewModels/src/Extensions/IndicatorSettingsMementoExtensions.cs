/*
 * Converts between saved indicator settings mementos and indicator data messages in both
 * directions, mapping the instance id, type id, parameter values and line styles.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.ViewModels.Chart.ChartDispatcher.Messages;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Extensions
{
    public static class IndicatorSettingsMementoExtensions
    {
        public static IndicatorData ToIndicatorData(this IndicatorSettingsMemento memento)
        {
            var parameters = memento.Parameters.Values.CopyDictionary();
            // Wrapping the projection in a new list runs the conversion once, so the data holds
            // finished line styles rather than a lazy query over the memento.
            var lineStylesList = new List<IndicatorLineStyle>(memento.LineStyles.Select(m => m.ToIndicatorLineStyle()));

            return new IndicatorData(memento.InstanceId, memento.TypeId, parameters, lineStylesList);
        }

        public static IndicatorSettingsMemento ToMemento(this IndicatorData indicatorData)
        {
            // Unlike ToIndicatorData, which passes the values through CopyDictionary, this assigns
            // indicatorData.Values straight into the memento.
            var parameters = new ParameterValuesMemento {Values = indicatorData.Values};

            var lineStyles = new List<LineStyleMemento>(indicatorData.LineStyles.Select(settings => new LineStyleMemento
            {
                Type = settings.Type,
                PlotType = settings.PlotType,
                Color = settings.Color.ToPclColor().ToColorMemento()
            }));

            var memento = new IndicatorSettingsMemento
            {
                TypeId = indicatorData.TypeId,
                InstanceId = indicatorData.InstanceId,
                Parameters = parameters,
                LineStyles = lineStyles
            };

            return memento;
        }
    }
}
