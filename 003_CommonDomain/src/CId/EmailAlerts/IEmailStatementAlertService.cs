/*
 * Switches the email statement alert on or off, returning a promise of ServerResult; the service
 * also reports readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.CId.EmailAlerts
{
    public interface IEmailStatementAlertService : IReadyStatusProvider
    {
        IPromise<ServerResult> ModifyEmailStatementAlert(bool value);
    }
}
