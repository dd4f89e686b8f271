/*
 * Formats a decimal with exactly two decimals and a percent sign, so 5 gives 5.00%.
 */
namespace Common.ViewModels
{
    public static class PercentFormatHelper
    {
        public static string PercentToString(decimal value)
        {
            return string.Format("{0:0.00}%", value);
        }
    }
}
