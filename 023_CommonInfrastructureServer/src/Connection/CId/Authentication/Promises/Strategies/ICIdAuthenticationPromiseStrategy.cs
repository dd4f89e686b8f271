/*
 * Turns a raw auth response, or an Error, into the caller's result type TResult.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies;

public interface ICIdAuthenticationPromiseStrategy<out TResult>
{
    TResult CreateSuccessfulResult(object response);
    TResult CreateFailedResult(Error error);
}
