/*
 * Shared contract for account creation flows: started, failed-with-message and succeeded events, a
 * Cancel call and an extended ready status.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
public interface ICreateAccountController : IReadyStatusProviderExtended
{
    event Action Started;
    event Action<string> Failed;
    event Action<AccountCreatedArgs> Succeeded;
    void Cancel();
}
}
