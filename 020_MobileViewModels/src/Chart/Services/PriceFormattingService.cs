/*
 * Formats a price for display using the decimal places of the current scale precision. Tick volume
 * is the exception and is written with default number formatting.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Services
{
    public class PriceFormattingService : IPriceFormattingService
    {
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        public PriceFormattingService(IScalePrecisionValueSource scalePrecisionValueSource)
        {
            _scalePrecisionValueSource = scalePrecisionValueSource;
        }

        public string Format(double price, BarComponent barComponent)
        {
            if (barComponent == BarComponent.TickVolume)
            {
                return $"{price}";
            }

            // The precision is read again on every call. A precision of 3 gives "f3", so 1.23456
            // becomes 1.235.
            var format = $"f{_scalePrecisionValueSource.Value}";
            return price.ToString(format);
        }
    }
}
