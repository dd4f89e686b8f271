/*
 * Contract that sends an email confirmation request, returns a promise of the server result and
 * reports readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.ViewModels.Account
{
    public interface ISendEmailConfirmationRequestService : IReadyStatusProvider
    {
        IPromise<ServerResult> SendEmailConfirmationRequest();
    }
}
