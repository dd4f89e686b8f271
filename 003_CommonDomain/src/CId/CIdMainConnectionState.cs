/*
 * Connection states; Disconnected is implicitly 0, so it is the default.
 */
namespace Common.Domain.CId
{
    public enum CIdMainConnectionState
    {
        Disconnected,
        Authenticating,
        Authenticated
    }
}
