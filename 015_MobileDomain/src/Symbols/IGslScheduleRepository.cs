/*
 * Declares a ready-status lookup of a schedule by long id that returns a promise of
 * GetScheduleResult.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Mobile.Domain.Symbols
{
    public interface IGslScheduleRepository : IReadyStatusProvider
    {
        IPromise<GetScheduleResult> GetScheduleById(long scheduleId);
    }
}
