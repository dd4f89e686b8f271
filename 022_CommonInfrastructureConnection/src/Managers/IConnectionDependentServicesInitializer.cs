/*
 * Hooks for dependent services before connection starts, on server connect and on CId connect.
 */
namespace Common.Infrastructure.Connection.Managers
{
    public interface IConnectionDependentServicesInitializer
    {
        void OnConnectedToServer();
        void OnConnectedToCid();
        void OnBeforeConnectionStarted();
    }
}
