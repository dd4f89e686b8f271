/*
 * Declares the email alert repository over ICIdEmailAlert. It reports extended readiness and is
 * disposable, sends updates as promises of ServerResult, and looks up single alerts by type.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using System;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICIdEmailAlertRepository : ICIdAlertsRepository<ICIdEmailAlert>, IReadyStatusProviderExtended, IDisposable
    {
        /// <summary>
        /// Takes one sendEmail flag, while UpdateAsync takes separate email and push flags;
        /// Obsolete makes callers get a compiler warning.
        /// </summary>
        [Obsolete]
        IPromise<ServerResult> UpdateNotification(ICIdEmailAlert domainObject, bool sendEmail, IPublicCancellationToken cancellationToken);

        IPromise<ServerResult> UpdateAsync(ICIdEmailAlert alert, bool isEmailNotificationsEnabled, bool isPushNotificationsEnabled, IPublicCancellationToken cancellationToken);

        bool TryGetEmailAlert(Account.EmailAlertType type, out ICIdEmailAlert alert);
    }
}
