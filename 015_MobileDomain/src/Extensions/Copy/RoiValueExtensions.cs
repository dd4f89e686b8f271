/*
 * Turns a decimal rate into a percent double, so 0.125m gives 12.5.
 */
namespace Mobile.Domain.Extensions.Copy
{
    public static class RoiValueExtensions
    {
        public static double RoiValueInRateToPercent(this decimal valueInRate)
        {
            return (double)checked(valueInRate * 100);
        }
    }
}
