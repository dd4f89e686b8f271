/*
 * Connection states, declared in order from disconnected to connected to authenticated.
 */
namespace Common.Domain.Connection
{
    public enum ConnectionState
    {
        Disconnected,
        Connected,
        Authenticated
    }
}
