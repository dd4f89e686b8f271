/*
 * Maps a price alert condition to the single comparison character shown for it.
 */
using System;

namespace Common.Domain.CId.EmailAlerts.PriceAlerts
{
    public static class ConditionTypeExtensions
    {
        public static char ToChar(this ConditionType conditionType)
        {
            switch (conditionType)
            {
                case ConditionType.GreaterOrEqual:
                    return '≥';
                case ConditionType.LessOrEqual:
                    return '≤';
                // Any other value throws ArgumentOutOfRangeException, whose message is the value's
                // text.
                default:
                    throw new ArgumentOutOfRangeException($"{conditionType}", innerException: null);
            }
        }
    }
}
