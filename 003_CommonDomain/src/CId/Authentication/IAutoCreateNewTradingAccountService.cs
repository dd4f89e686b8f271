/*
 * Creates a trading account as a cancellable promise of an authentication result, exposes ready
 * events, and raises AccountSuccessfullyCreated with the resulting credentials.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Domain.CId.Authentication
{
    public interface IAutoCreateNewTradingAccountService : IReadyStatusProviderExtended
    {
        IPromise<AuthenticationActionResult> CreateAccount(CancellationToken cancellationToken);

        event Action<Common.Domain.Account.ITraderCredentials> AccountSuccessfullyCreated;
    }
}
