/*
 * Formats margin levels as percent text, optionally followed by a hint, keeping at most one
 * decimal.
 */
using Common.ViewModels.EmailAlerts.MarginCallAlerts;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Extensions
{
    public static class MarginLevelExtensions
    {
        /// <summary>
        /// Example: 150 gives "150%" and 87.46 gives "87.5%"; string.Format uses the current
        /// culture, so the decimal separator follows that culture.
        /// </summary>
        private const string StringWithPercentFormat = "{0:0.#}%";
        
        public static string ToStringWithPercent(this MarginLevel marginLevel)
        {
            return MarginLevelToStringWithPercent(marginLevel.Level);
        }

        public static string MarginLevelToStringWithPercent(this decimal marginLevel)
        {
            return string.Format(StringWithPercentFormat, marginLevel);
        }
        
        public static string ToStringWithPercentAndHint(this MarginLevel marginLevel)
        {
            // A null or empty hint yields the percent alone; otherwise the localized pattern
            // combines the percent and the hint.
            return string.IsNullOrEmpty(marginLevel.Hint)
                ? ToStringWithPercent(marginLevel)
                : string.Format(MobileStrings.MarginLevelExtensions_ToStringWithHint_0_1, ToStringWithPercent(marginLevel), marginLevel.Hint);
        }
    }
}
