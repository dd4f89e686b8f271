/*
 * Takes the promise returned by an email alert update so the service can act on its ServerResult.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IEmailAlertNotificationService
    {
        void OnUpdateEmailAlert(IPromise<ServerResult> updatePromise);
    }
}
