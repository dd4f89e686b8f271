/*
 * Extension checks for prices. One requires a price to be positive and below a fixed ceiling; the
 * other requires a multiple of the symbol's minimum price change.
 */
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Decimal = System.Decimal;

namespace Common.ViewModels.Orders.Price
{
    public static class SymbolPriceValidator
    {
        public const Decimal MaxPriceValue = 10000000000000m;

        public static bool PriceIsInValidRange(this Decimal price)
        {
            return price > 0.0m && price < MaxPriceValue;
        }

        public static bool IsValidPrice(this Decimal price, ISymbol symbol)
        {
            // A missing symbol, or one without quotes, lets every price pass.
            if (symbol == null || !symbol.HasQuotes())
                return true;
            return (price > 0.0m) && IsCorrectPrecision(price, symbol.DigitsInfo.MinimumChange);
        }

        public static bool IsCorrectPrecision(this Decimal value, Decimal precision)
        {
            // Also enforces the ceiling. For example, 1.2345 with step 0.0001 leaves remainder
            // zero, but 1.23455 does not; a zero precision throws DivideByZeroException.
            return value < MaxPriceValue && value % precision == 0.0m;
        }
    }
}
