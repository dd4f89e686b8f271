/*
 * Requests partner status and returns a promise of ServerResult; the service also reports
 * readiness.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Partner
{
    public interface IRequestPartnerStatusService : IReadyStatusProvider
    {
        IPromise<ServerResult> Request();
    }
}
