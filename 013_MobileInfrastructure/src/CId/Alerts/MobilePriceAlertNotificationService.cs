using Common.Domain.CId.EmailAlerts;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.CId.Alerts
{
    [Export(InstanceKind.Single, typeof(IPriceAlertNotificationService))]
    public class MobilePriceAlertNotificationService : IPriceAlertNotificationService
    {
        public void OnUpdatePriceAlert(IPromise<PriceAlertServerResult> priceAlertUpdatePromise)
        {
        }

        public void OnRemovePriceAlert(IPromise<PriceAlertServerResult> priceAlertRemovePromise)
        {
        }

        public void OnAddPriceAlert(ISymbol symbol, IPromise<PriceAlertServerResult> priceAlertAddPromise)
        {
        }
    }
}
