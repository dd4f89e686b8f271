/*
 * Turns a comma-separated text of balance history ids into numbers joined with ", ", and returns
 * an empty string for null or empty input.
 */
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public static class BalanceHistoryIdFormatter
    {
        internal static string Format(string balanceHistoryIdString)
        {
            if (balanceHistoryIdString.IsNullOrEmpty())
            {
                return string.Empty;
            }

            var result = balanceHistoryIdString.Split(',').Select(
                id =>
                {
                    // A failed parse leaves longValue at 0, so "12,x" yields 12 and 0 before
                    // Except(0) is applied.
                    long.TryParse(id, out var longValue);
                    return longValue;
                }).Except(0).JoinToString(", ");

            return result;
        }
    }
}
