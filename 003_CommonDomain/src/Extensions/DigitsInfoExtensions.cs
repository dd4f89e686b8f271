/*
 * Rounds a double price by converting it to decimal, passing it to the decimal RoundPrice
 * overload, and converting the result back.
 */
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Extensions
{
    public static class DigitsInfoExtensions
    {
        public static double? RoundPrice(this DigitsInfo digitsInfo, double price)
        {
            return digitsInfo.RoundPrice(price.ToDecimal()).ToDouble();
        }
    }
}
