/*
 * Creates lazy request senders that share the one injected server communicator, so a caller only
 * supplies how its request is built.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Repositories.Lazy;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Lazy
{
    [Export(InstanceKind.Single, typeof(ILazyRepositoryRequestSenderFactory))]
    public class LazyRepositoryRequestSenderFactory : ILazyRepositoryRequestSenderFactory
    {
        private readonly IServerCommunicator _serverCommunicator;

        public LazyRepositoryRequestSenderFactory(IServerCommunicator serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
        }

        public ILazyRepositoryRequestSender Create<TRequest>(Func<TRequest> requestFactory)
        {
            // The new sender subscribes to the communicator's readiness event in its constructor
            // and unsubscribes only when disposed.
            return new LazyRepositoryRequestSender<TRequest>(requestFactory, _serverCommunicator);
        }
    }
}
