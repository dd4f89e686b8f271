using System;
using Common.Domain.ChartFrames;

namespace Common.Domain.Targets
{
    public static class TargetTermExtensions
    {
        /// <summary>
        /// The text shown for a target's term on its card and action sheet.
        /// </summary>
        public static string ToDisplayString(this TargetTerm term)
        {
            switch (term)
            {
                case TargetTerm.Intraday:
                    return "Intraday";
                case TargetTerm.ShortTerm:
                    return "Short term";
                default:
                    throw new ArgumentOutOfRangeException(nameof(term), term, null);
            }
        }
    }
}
