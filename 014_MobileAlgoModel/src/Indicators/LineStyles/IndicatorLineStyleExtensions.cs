/*
 * Turns an indicator line style into chart LineParameters made of colour, width and dash. PlotType
 * is not carried over; UIThreadLineStyles passes it separately.
 */
using Core.Framework.Extension.System;
using Mobile.AlgoModel.Extensions;
using Mobile.CrossDomain.NewChartApi;
using Mobile.Domain.Chart;

namespace Mobile.AlgoModel.Indicators.LineStyles {
    public static class IndicatorLineStyleExtensions {
        public static LineParameters ToLineParameters(this IIndicatorLineStyle indicatorLineStyle) {
            return new LineParameters(
                indicatorLineStyle.Color.ToPclColor(),
                indicatorLineStyle.LineWidth,
                indicatorLineStyle.LineDash
                );
        }
    }
}
