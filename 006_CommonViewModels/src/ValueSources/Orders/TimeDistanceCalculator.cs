using System;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.ViewModels.ValueSources.Orders
{
    /// <summary>
    /// Single instance that splits the span between two times into calendar years and months, with the
    /// rest as days, hours, minutes and seconds.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITimeDistanceCalculator))]
    public class TimeDistanceCalculator : ITimeDistanceCalculator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TimeDistanceCalculator));
        public TimeDistance Calculate(DateTime frm, DateTime to)
        {
            try
            {
                // An ArgumentOutOfRangeException from the date arithmetic is logged with both
                // inputs in round-trip format and then rethrown. The InvalidOperationException for
                // "to" earlier than "from" passes through without logging.
                return CalculateInternal(frm, to);
            }
            catch (ArgumentOutOfRangeException exception)
            {
                _logger.Info(
                    $"Calculate input arguments: frm: {frm:O}, to: {to:O}");

                _logger.Error(exception, "CTXM-5499 and CTXM-5233");
                throw;
            }
        }
        private static TimeDistance CalculateInternal(DateTime frm, DateTime to)
        {
            if (to < frm)
                throw new InvalidOperationException("'To' date must be not less than 'from' date");

            // Drops the fraction of a second and the Kind from frm only. Any fraction left on "to"
            // falls below the Seconds part.
            frm = new DateTime(frm.Year, frm.Month, frm.Day , frm.Hour , frm.Minute , frm.Second );

            int years = 0;
            // If subtracting the whole-year difference overshoots, one year is given back. From
            // 2023-06-10 to 2024-03-01, "to" first becomes 2023-03-01, which is before "from", so
            // years ends at 0.
            if (to.Year > frm.Year)
            {
                years = to.Year - frm.Year;
                to = to.AddYears(0 - years);
                if (to < frm)
                {
                    to = to.AddYears(1);
                    years -= 1;
                }
            }

            // Months can range from 0 to 12. Counting stops at the first month step that passes
            // "to", so a step landing exactly on "to" counts as a whole month.
            int months = CountMonths(frm, to);

            to = to.AddMonths(0 - months);

            var delta = to - frm;

            return new TimeDistance(years, months, delta.Days, delta.Hours, delta.Minutes, delta.Seconds);
        }

        private static int CountMonths(DateTime now, DateTime targetValue)
        {
            int months = 0;
            for (; months < 12; months++)
            {
                if (now.AddMonths(months + 1) > targetValue)
                {
                    break;
                }
            }
            return months;
        }
    }
}
