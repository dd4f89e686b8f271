/*
 * Declares the price alert repository over CIdPriceAlert, with loading status and disposal.
 * Adding, updating and removing each return a promise of ServerResult. PriceAlertTriggered and
 * Updated push changes back to listeners.
 */
using System;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Symbols;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICIdPriceAlertsRepository : ICIdAlertsRepository<CIdPriceAlert>, ILoadingStatusProvider, IDisposable
    {
        IPromise<ServerResult> RemoveNotification(CIdPriceAlert domainObject);

        event Action<CIdPriceAlert> PriceAlertTriggered;
        /// <summary>
        /// conditionType is GreaterOrEqual or LessOrEqual, set against price for the chosen quote
        /// type.
        /// </summary>
        IPromise<ServerResult> AddNotificationAsync(ISymbol symbol, QuoteType quoteType, ConditionType conditionType, decimal price, string alertMessage, bool showAlert);

        IPromise<ServerResult> UpdateNotificationAsync(CIdPriceAlert domainObject, decimal price, ConditionType conditionType);
        event Action Updated;
    }
}
