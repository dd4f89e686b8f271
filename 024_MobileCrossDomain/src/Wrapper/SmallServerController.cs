using System;
using Mobile.CrossDomain.Dispatchers;

namespace Mobile.CrossDomain.Wrapper
{
    /// <summary>
    /// Starts the algo's server clock from the server time the host gave when the algo was created.
    /// </summary>
    public class SmallServerController : IDisposable
    {
        public SmallServerController(IMessageDispatcher messageDispatcher, DateTime startServerDateTime, Server server, IServerTimeProvider serverTimeProvider)
        {
            Server = server;
            serverTimeProvider.UpdateTime(startServerDateTime);
        }

        public Server Server { get; }

        public void Dispose()
        {
        }
    }
}
