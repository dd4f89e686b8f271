/*
 * Wraps a server communicator together with an integer count of seconds that sets the minimum
 * interval between requests.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ITimeLimitedServerCommunicatorFactory
    {
        ITimeLimitedServerCommunicator Create(IServerCommunicator serverCommunicator, int minimumIntervalBetweenReqInSeconds);
    }
}
