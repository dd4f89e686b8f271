/*
 * Creates a trader account from the given parameters and returns a promise of the result, taking a
 * CancellationToken; it also reports readiness through IReadyStatusProvider.
 */
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Account.Params;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.CreateAccount
{
    public interface ICreateTraderAccountService : IReadyStatusProvider
    {
        IPromise<CreateTraderAccountPromiseResult> CreateAccount(CreateAccountParameters createAccountParameters, CancellationToken cancellationToken);
    }
}
