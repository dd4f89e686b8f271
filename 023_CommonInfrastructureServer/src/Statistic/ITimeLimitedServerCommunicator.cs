/*
 * Sends a trade statistics request with a cancellation token and returns a promise of a
 * time-limited result. The communicator can be disposed.
 */
using System;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ITimeLimitedServerCommunicator: IDisposable
    {
        IPromise<TimeLimitedServerPromiseResult> SendRequest(ProtoCalculateTradeStatisticsReq statisticsReq,
            IPublicCancellationToken cancellationToken);
    }
}
