/*
 * Two values: no connection requirement, or the connection must be held.
 */
namespace Mobile.Infrastructure.Connection.ValueSources
{
    public enum ConnectionDuty
    {
        NoDuty,
        MustBeConnected,
    }
}
