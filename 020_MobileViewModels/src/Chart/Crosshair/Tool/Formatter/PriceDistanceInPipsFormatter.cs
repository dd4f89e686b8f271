/*
 * Writes a price distance in pips using the symbol's current digit info, read at format time.
 */
using System;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public class PriceDistanceInPipsFormatter : IPriceDistanceFormatter
    {
        private readonly IChartSymbolWrapper _symbolWrapper;

        public PriceDistanceInPipsFormatter(IChartSymbolWrapper symbolWrapper)
        {
            _symbolWrapper = symbolWrapper;
        }

        public string Format(double distance)
        {
            // Until a symbol with digit info is present, the result is an empty string.
            var digitsInfo = _symbolWrapper.UIThreadSymbol?.DigitsInfo;

            if (digitsInfo == null)
                return string.Empty;

            // Example: distance 0.00123, pip size 0.0001, digits 5 and pip position 4 give 12.3
            // rounded to one place, shown as "12.3". Thousands are grouped and at most three
            // decimals appear.
            return Math.Round((decimal)distance / digitsInfo.PipSize, digitsInfo.Digits - digitsInfo.PipPosition).ToString("#,##0.###");
        }
    }
}
