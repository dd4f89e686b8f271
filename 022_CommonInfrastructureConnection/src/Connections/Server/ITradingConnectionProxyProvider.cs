/*
 * Updated for an environment, yields the next trading endpoint on each call, and can be reset.
 */
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Connection.Connections.Server
{
    public interface ITradingConnectionProxyProvider
    {
        void Update(string environment);
        ConnectionEndPoint GetNextEndpoint();
        void Reset();
    }
}
