/*
 * Receives promises of PriceAlertServerResult for updating, removing and adding price alerts; only
 * the add callback also gets the ISymbol the new alert is for.
 */
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Symbols;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IPriceAlertNotificationService
    {
        void OnUpdatePriceAlert(IPromise<PriceAlertServerResult> priceAlertUpdatePromise);
        void OnRemovePriceAlert(IPromise<PriceAlertServerResult> priceAlertRemovePromise);
        void OnAddPriceAlert(ISymbol symbol, IPromise<PriceAlertServerResult> priceAlertAddPromise);
    }
}
