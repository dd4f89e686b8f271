/*
 * Pairs an ISchedule with a separate bool Exist flag.
 */
using Common.Domain.Schedule;

namespace Mobile.Domain.Symbols
{
    public interface IScheduleOrNullPair
    {
        ISchedule Schedule { get; }
        bool Exist { get; }
    }
}
