/*
 * Writes a price distance as a fixed-point number with as many decimals as the panel's scale
 * precision, read at format time. Example: precision 2 and distance 1.2345 give format "f2" and
 * "1.23", with the current culture's decimal separator.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public class PriceDistanceInScalePrecisionFormatter : IPriceDistanceFormatter
    {
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        public PriceDistanceInScalePrecisionFormatter(IScalePrecisionValueSource scalePrecisionValueSource)
        {
            _scalePrecisionValueSource = scalePrecisionValueSource;
        }

        public string Format(double distance)
        {
            var format = "f" + _scalePrecisionValueSource.Value;
            return distance.ToString(format);
        }
    }
}
