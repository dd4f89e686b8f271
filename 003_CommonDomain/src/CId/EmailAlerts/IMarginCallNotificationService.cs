/*
 * Takes the promise returned by a margin call update so the service can act on its ServerResult.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IMarginCallNotificationService
    {
        void OnUpdateMarginCall(IPromise<ServerResult> updatePromise);
    }
}
