/*
 * Runs the shutdown step, which consists only of disposing the network state provider passed to
 * the constructor; the service keeps no other state.
 */
using Mobile.Infrastructure.Network;

namespace Mobile.Infrastructure.Application
{
    public class ApplicationShutdownService : IApplicationShutdownService
    {
        private readonly INetworkStateProvider _networkStateProvider;

        public ApplicationShutdownService(
            INetworkStateProvider networkStateProvider)
        {
            _networkStateProvider = networkStateProvider;
        }

        public void Execute()
        {
            _networkStateProvider.Dispose();
        }
    }
}
