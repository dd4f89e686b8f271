/*
 * Formats the reciprocal of a price for display. When the symbol has non-negative Digits, the
 * fixed decimal count is widened by the length of the original value's integer part.
 */
using System.Globalization;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.ViewModels.SymbolInfo {
    [Export(InstanceKind.Single, typeof(IInvertedRateFormatService))]
    public class InvertedRateFormatService : IInvertedRateFormatService {
        public string FormatInvertedPrice(ISymbol symbolModel, decimal originalValue) {
            // Negative Digits falls back to the general "G" format. A zero originalValue would
            // throw on the decimal division, so callers filter zero out first.
            var formatString = symbolModel.DigitsInfo.Digits < 0 ? "G" : CreateExtendedFormat(symbolModel, originalValue);
            return (decimal.One / originalValue).ToString(formatString, CultureInfo.InvariantCulture);
        }

        private static string CreateExtendedFormat(ISymbol symbolModel, decimal value) {
            // Example: value 1.2345 with Digits 4 truncates to "1" (length 1), gains one more for
            // being above 1, and gives "F6", so 1/1.2345 prints "0.810045". A value of exactly 1
            // or below gets no extra digit.
            var integerPartLength = System.Math.Truncate(value).ToString(CultureInfo.InvariantCulture).Length;
            if (value > decimal.One) {
                integerPartLength++;
            }
            var precission = symbolModel.DigitsInfo.Digits + integerPartLength;
            return string.Format("F{0}", precission);
        }
    }
}
