namespace Common.Domain.Schedule
{
    /// <summary>
    /// A trading schedule. Only Mobile.Domain's IScheduleOrNullPair names it, and no caller reads
    /// a member of it.
    /// </summary>
    public interface ISchedule
    {
    }
}
