using System;
using System.Linq;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.GSL
{
    /// <summary>
    /// The tier in force is the latest one that has started in the week of the given time; before
    /// the week's first tier, the last tier of the previous week still applies. A schedule with no
    /// tiers leaves the charge as it is (multiplier 1).
    /// </summary>
    [Export(InstanceKind.Single, typeof(IGslScheduleService))]
    public class GslScheduleService : IGslScheduleService
    {
        public decimal GetMultiplier(GSLSchedule gslSchedule, DateTime dateTime)
        {
            var tiers = gslSchedule.Tiers;
            if (tiers == null || tiers.Count == 0)
            {
                return 1m;
            }

            var timeInWeek = GetTimeInWeek(dateTime.DayOfWeek, dateTime.TimeOfDay);
            var startedTier = tiers
                .Where(tier => GetTimeInWeek(tier.DayOfWeek, tier.Time) <= timeInWeek)
                .OrderBy(tier => GetTimeInWeek(tier.DayOfWeek, tier.Time))
                .LastOrDefault();
            var tierInForce = startedTier ?? tiers.OrderBy(tier => GetTimeInWeek(tier.DayOfWeek, tier.Time)).Last();

            return tierInForce.Multiplier;
        }

        private static TimeSpan GetTimeInWeek(DayOfWeek dayOfWeek, TimeSpan timeOfDay)
        {
            return TimeSpan.FromDays((int)dayOfWeek) + timeOfDay;
        }
    }
}
