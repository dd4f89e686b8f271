/*
 * Produces default linked account parameters for a given environment type, as a cancellable
 * promise.
 */
using System.Threading;
using Common.Domain.Account;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;

public interface ICreateDefaultLinkedAccountParamsProvider
{
    IPromise<CreateDefaultLinkedAccountPromiseResult> CreateForAccount(EnvironmentType environmentType, CancellationToken cancellationToken);
}
