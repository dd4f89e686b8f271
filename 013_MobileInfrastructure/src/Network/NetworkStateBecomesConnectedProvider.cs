/*
 * Exposes a task that completes once the network state is anything other than Disconnected. The
 * state is checked once at construction and again on every Changed notification. A disconnected
 * state swaps in a new pending completion source, while a connected state completes the current
 * one. A task read before a disconnect stays completed, so callers must read BecomesConnected
 * again to wait for the next connection.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Network
{
    [Export(InstanceKind.Single, typeof(INetworkStateBecomesConnectedProvider))]
    public class NetworkStateBecomesConnectedProvider : INetworkStateBecomesConnectedProvider
    {
        private readonly INetworkStateProvider _networkStateProvider;

        public NetworkStateBecomesConnectedProvider(INetworkStateProvider networkStateProvider)
        {
            _networkStateProvider = networkStateProvider;
            _networkStateProvider.Changed += CompleteTaskIfConnected;
            CompleteTaskIfConnected();
        }

        public Task BecomesConnected => _taskCompletionSource.Task;

        private TaskCompletionSource<object?> _taskCompletionSource = new TaskCompletionSource<object?>();
        
        private void CompleteTaskIfConnected()
        {
            if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
            {
                _taskCompletionSource = new TaskCompletionSource<object?>();
                return;
            }

            // TrySetResult makes later connected notifications, such as Wifi to Data, do nothing
            // once the task is complete.
            _taskCompletionSource.TrySetResult(null);
        }

        public void Dispose()
        {
            _networkStateProvider.Changed -= CompleteTaskIfConnected;
        }
    }
}
