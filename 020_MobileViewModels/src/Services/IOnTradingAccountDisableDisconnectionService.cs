/*
 * An empty interface: it declares no members and extends no other interface.
 */
namespace Mobile.ViewModels.Services
{
    public interface IOnTradingAccountDisableDisconnectionService
    {
    }
}
