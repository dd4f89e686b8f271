/*
 * Chooses how a crosshair price distance is written: in pips from the symbol's digit info, or as a
 * plain number at the panel's scale precision. Each call returns a new formatter bound to its
 * source.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    [Export(InstanceKind.Single, "Chart", typeof(IPriceDistanceFormatterFactory))]
    public class PriceDistanceFormatterFactory : IPriceDistanceFormatterFactory
    {
        public IPriceDistanceFormatter CreateFromDigitsInfo(IChartSymbolWrapper chartSymbolWrapper) => new PriceDistanceInPipsFormatter(chartSymbolWrapper);

        public IPriceDistanceFormatter CreateFromScalePrecision(Panels.ScalePrecision.IScalePrecisionValueSource scalePrecisionValueSource) => new PriceDistanceInScalePrecisionFormatter(scalePrecisionValueSource);
    }
}
