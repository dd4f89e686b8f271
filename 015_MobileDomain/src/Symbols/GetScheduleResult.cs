/*
 * Server result for a schedule request, carrying either the error or the fetched schedule,
 * depending on which constructor is used.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.GSL;

namespace Mobile.Domain.Symbols
{
    public class GetScheduleResult : ServerResult<GSLSchedule>
    {
        public GetScheduleResult(Error error)
            : base(error)
        {
        }

        public GetScheduleResult(GSLSchedule result)
            : base(result)
        {
        }
    }
}
