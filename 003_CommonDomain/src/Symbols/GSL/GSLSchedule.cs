using System.Collections.Generic;

namespace Common.Domain.Symbols.GSL
{
    /// <summary>
    /// The weekly schedule of guaranteed stop loss charge multipliers, tiers ordered by start time.
    /// Updated in place, so holders of the schedule see changes.
    /// </summary>
    public class GSLSchedule
    {
        public GSLSchedule(long scheduleId, string name, bool isDeleted, IList<GSLScheduleTier> tiers)
        {
            ScheduleId = scheduleId;
            Name = name;
            IsDeleted = isDeleted;
            Tiers = tiers;
        }

        public long ScheduleId { get; }

        public string Name { get; private set; }

        public bool IsDeleted { get; private set; }

        public IList<GSLScheduleTier> Tiers { get; private set; }

        public void UpdateFrom(GSLSchedule schedule)
        {
            Name = schedule.Name;
            IsDeleted = schedule.IsDeleted;
            Tiers = schedule.Tiers;
        }
    }
}
