using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.CId.Alerts
{
    [Export(InstanceKind.Single, typeof(IEmailAlertNotificationService))]
    public class MobileEmailAlertNotificationService : IEmailAlertNotificationService
    {
        public void OnUpdateEmailAlert(IPromise<ServerResult> updatePromise)
        {
        }
    }
}
