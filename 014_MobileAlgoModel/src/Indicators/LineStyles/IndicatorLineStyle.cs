/*
 * Holds the drawing style of one indicator line, matched by its Type. Only Color can be changed
 * after construction; the settings classes replace the whole object to change any other field.
 */
using Mobile.CrossDomain.NewChartApi;
using dorlaTor.API;

namespace Mobile.AlgoModel.Indicators.LineStyles {
    public class IndicatorLineStyle : IIndicatorLineStyle {
        public IndicatorLineStyle(string type, ColorData color, PlotType plotType, int lineDash, int lineWidth) {
            Type = type;
            Color = color;
            PlotType = plotType;
            LineDash = lineDash;
            LineWidth = lineWidth;
        }

        public string Type { get; private set; }
        public ColorData Color { get; set; }
        public PlotType PlotType { get; private set; }
        public int LineDash { get; private set; }
        public int LineWidth { get; private set; }
    }
}
