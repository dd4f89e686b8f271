/*
 * Renders a grace period as a localized days label by inserting its SkipRollowerDays count into
 * the _0_Days resource.
 */
using Common.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Extensions
{
    public static class GracePeriodToDisplayNameExtensions
    {
        public static string ToDisplayName(this GracePeriod gracePeriod)
        {
            return string.Format(MobileStrings._0_Days, gracePeriod.SkipRollowerDays);
        }
    }
}
