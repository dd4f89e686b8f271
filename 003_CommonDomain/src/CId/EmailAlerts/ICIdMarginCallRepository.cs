/*
 * Declares the margin call alert repository over CIdMarginCall; it reports readiness, is
 * disposable and sends updates to the server.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using System;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICIdMarginCallRepository : ICIdAlertsRepository<CIdMarginCall>, IReadyStatusProvider, IDisposable
    {
        /// <summary>
        /// marginLevel travels with the update, and the outcome arrives through the returned
        /// promise.
        /// </summary>
        IPromise<ServerResult> UpdateNotification(CIdMarginCall domainObject, decimal marginLevel, IPublicCancellationToken cancellationToken);
    }
}
