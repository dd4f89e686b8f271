/*
 * Builds a sender from a delegate that produces request objects of any type.
 */
using System;

namespace Common.Infrastructure.Server.Repositories.Lazy
{
    public interface ILazyRepositoryRequestSenderFactory
    {
        ILazyRepositoryRequestSender Create<TRequest>(Func<TRequest> requestFactory);
    }
}
