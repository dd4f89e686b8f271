/*
 * On each call, creates a promise over the injected time service bound to the given cancellation
 * token. The factory holds no state besides that service and is registered as one shared instance.
 */
using Common.Domain.Promises;
using Common.Domain.Time;
using Core.Container.Attributes;
using System.Threading;

namespace Common.Infrastructure.Server.ChartSource.TickBars
{
    [Export(InstanceKind.Single, typeof(ITimeServiceReadyStatusPromiseFactory))]
    public class TimeServiceReadyStatusPromiseFactory: ITimeServiceReadyStatusPromiseFactory
    {
        private readonly ITimeService _timeService;

        public TimeServiceReadyStatusPromiseFactory(ITimeService timeService)
        {
            _timeService = timeService;
        }

        public IPromise<PromiseResult> Create(CancellationToken cancellationToken)
        {
            return new TimeServiceReadyStatusPromise(cancellationToken, _timeService);
        }
    }
}
