/*
 * Enumerates the connection states: connected, connecting, waiting for network and not
 * initialized.
 */
namespace Mobile.ViewModels.Main.ConnectionStatus
{
    public enum ConnectionStatusType
    {
        Connected,
        Connecting,
        WaitingForNetwork,
        NotInitialized
    }
}
