/*
 * Sets how one line style is persisted. Type, dash and width are stored as plain values, the plot
 * type enum goes through EnumToIntConverter, and the color is mapped as a nested reference, so its
 * layout comes from that type's own mapping.
 */
using System;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;
using dorlaTor.API;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.Settings;

namespace Mobile.ViewModels.Persistence
{
    public class LineStyleMementoMap : ClassMap<LineStyleMemento>
    {
        public LineStyleMementoMap()
        {
            Map("Type", m => m.Type, (m, value) => m.Type = value);
            Map("PlotType", m => m.PlotType, (m, value) => m.PlotType = value).UseTypeConverter<EnumToIntConverter<PlotType>>();
            Map("LineDash", m => m.LineDash, (m, value) => m.LineDash = value);
            Map("LineWidth", m => m.LineWidth, (m, value) => m.LineWidth = value);
            MapAsReference("Color", m => m.Color, (m, value) => m.Color = value);
        }
    }
}
