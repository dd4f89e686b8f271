using System;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Equality;
using Common.Domain.Symbols;
using static Core.Framework.Extension.Extensions.EventExtensions;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>Represents a Price Alert that is set by the user through C-id</summary>
    public class CIdPriceAlert : CIdNotificationBase, IUpdatable<CIdPriceAlert>
    {
        /// <summary>Price Alert's Id</summary>
        public long Id { get; }

        /// <summary>Gets or Sets the Pellaro Trader Account linked with current Price Alert</summary>
        public long PellaroTraderAccountId { get; }

        /// <summary>Gets or Sets the alert message.</summary>
        public string AlertMessage { get; private set; }

        /// <summary>Gets or sets the condition type i.e. 'greater-than-or-equal-to', 'less-than-or-equal-to'</summary>
        public ConditionType ConditionType { get; private set; }

        /// <summary>Gets or sets the Symbol Name.</summary>
        public string SymbolName { get; private set; }

        /// <summary>Gets or sets the Price.</summary>
        public decimal Price { get; private set; }

        /// <summary>Gets or sets the Quote Type i.e. Ask or Bid.</summary>
        public QuoteType QuoteType { get; private set; }

        /// <summary>Gets or sets the value whether to display the alert or not.</summary>
        public bool ShowAlert { get; private set; }

        /// <summary>
        /// The notification type is always PriceAlert.
        /// </summary>
        public CIdPriceAlert(
            DateTime lastUpdateDateTime,
            long id,
            string alertMessage,
            ConditionType conditionType,
            string symbolName,
            decimal price,
            QuoteType quoteType,
            bool showAlert,
            long pellaroTraderAccountId) :
            base(lastUpdateDateTime, EmailAlertType.PriceAlert)
        {
            Id = id;
            AlertMessage = alertMessage;
            ConditionType = conditionType;
            SymbolName = symbolName;
            Price = price;
            QuoteType = quoteType;
            ShowAlert = showAlert;
            PellaroTraderAccountId = pellaroTraderAccountId;
        }

        public void UpdateFrom(CIdPriceAlert priceAlert)
        {
            // An alert with a different Id is silently ignored, so it never overwrites another
            // alert's data.
            if (Id != priceAlert.Id)
            {
                return;
            }

            AlertMessage = priceAlert.AlertMessage;
            ConditionType = priceAlert.ConditionType;
            Price = priceAlert.Price;
            QuoteType = priceAlert.QuoteType;
            SymbolName = priceAlert.SymbolName;
            ShowAlert = priceAlert.ShowAlert;
            // Id and PellaroTraderAccountId are never copied; they stay fixed for the life of the
            // alert.
            LastUpdateDateTime = priceAlert.LastUpdateDateTime;

            RaiseUpdated();
        }
    }
}
