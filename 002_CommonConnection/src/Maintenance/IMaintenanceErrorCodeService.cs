/*
 * Decides whether a given error code counts as a maintenance error.
 */
namespace Common.Connection.Maintenance
{
    public interface IMaintenanceErrorCodeService
    {
        bool IsMaintenanceErrorCode(string errorCode);
    }
}
