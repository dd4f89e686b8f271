/*
 * Interface with no members; implementers are identified by this type alone.
 */
namespace Mobile.ViewModels.Navigation
{
    public interface IMaintenanceNavigationAutoStartupService
    {
    }
}
