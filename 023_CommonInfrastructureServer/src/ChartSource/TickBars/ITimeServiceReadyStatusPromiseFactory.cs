/*
 * Creates a cancellable promise that resolves with the time service ready status.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.ChartSource.TickBars;

public interface ITimeServiceReadyStatusPromiseFactory
{
    IPromise<PromiseResult> Create(CancellationToken cancellationToken);
}
