/*
 * Replaces a null or empty string with the dash placeholder MoneyFormatHelper.NullString and
 * returns any other string unchanged.
 */
namespace Common.ViewModels
{
    public static class StringFormatHelper
    {
        public static string ToDashIfEmpty(this string str)
        {
            return string.IsNullOrEmpty(str) ? MoneyFormatHelper.NullString : str;
        }
    }
}
