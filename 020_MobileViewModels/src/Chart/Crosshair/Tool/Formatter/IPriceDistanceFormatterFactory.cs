/*
 * Creates price distance formatters from either of two precision sources: a scale precision value
 * source, or the digits info of a chart symbol.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public interface IPriceDistanceFormatterFactory
    {
        IPriceDistanceFormatter CreateFromScalePrecision(
            IScalePrecisionValueSource scalePrecisionValueSource);

        IPriceDistanceFormatter CreateFromDigitsInfo(IChartSymbolWrapper chartSymbolWrapper);
    }
}
