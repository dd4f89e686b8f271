/*
 * Shows a message box whenever a triggered price alert asks to be shown. The single instance
 * subscribes to the repository's PriceAlertTriggered event in its constructor and unsubscribes in
 * Dispose. The handler builds a title from the symbol name and a body from the quote type, the
 * condition character and the price, then appends the alert's own text.
 */
using System;

using Common.Domain.CId.EmailAlerts;
using Common.Domain.CId.EmailAlerts.PriceAlerts;

using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.Notifications
{
    [Export(InstanceKind.Single, typeof(IPriceAlertsPopupService))]
    public class PriceAlertsPopupService : IPriceAlertsPopupService
    {
        private readonly ICIdPriceAlertsRepository _alertsRepository;
        private readonly IDialogService _dialogService;

        public PriceAlertsPopupService(ICIdPriceAlertsRepository alertsRepository, IDialogService dialogService)
        {
            this._dialogService = dialogService;
            this._alertsRepository = alertsRepository;

            this._alertsRepository.PriceAlertTriggered += this.OnPriceAlertTriggered;
        }

        public void Dispose()
        {
            this._alertsRepository.PriceAlertTriggered -= this.OnPriceAlertTriggered;
        }

        private void OnPriceAlertTriggered(CIdPriceAlert? priceAlert)
        {
            // Null alerts and alerts with ShowAlert false produce no dialog.
            if (priceAlert is null || !priceAlert.ShowAlert)
            {
                return;
            }
            
            var alertMessageTitle =
                string.Format(MobileStrings.TriggeredPriceAlertNotification_PriceAlertFor_0, priceAlert.SymbolName);

            var alertMessage = string.Format(
                MobileStrings.TriggeredPriceAlertNotification_0_is_1_2,
                priceAlert.QuoteType,
                priceAlert.ConditionType.ToChar(),
                priceAlert.Price);

            // Blank or whitespace-only text adds nothing; any other text goes on its own line
            // under the formatted body.
            var additionalMessage = string.IsNullOrWhiteSpace(priceAlert.AlertMessage)
                ? string.Empty
                : Environment.NewLine + priceAlert.AlertMessage;

            var message = alertMessage + additionalMessage;

            // The returned task is not awaited, so the handler returns without waiting for the
            // dialog, and PublicCancellationToken.None means nothing here can close it.
            this._dialogService.ShowMessageBoxAsync(
                alertMessageTitle,
                message,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }
    }
}
