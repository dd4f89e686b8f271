/*
 * Adds an event that delivers a typed result to a server request, and the out parameter allows
 * covariance.
 */
using System;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Services
{
    public interface IServerRequestWithResult<out TResult>:IServerRequest
    {
        event Action<TResult> SuccessWithResult;
    }
}
