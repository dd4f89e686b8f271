/*
 * Holds back a server request until something asks for it, then sends it whenever the communicator
 * is ready. It sends on the first SendRequestIfNeeded call if the communicator is already ready,
 * and again on every later readiness change that finds it ready. The factory builds a new request
 * object for each send.
 */
using System;
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Repositories.Lazy
{
    public class LazyRepositoryRequestSender<TRequest> : ILazyRepositoryRequestSender, IDisposable
    {
        private readonly Func<TRequest> _requestFactory;
        private readonly IServerCommunicator _serverCommunicator;

        /// <summary>
        /// Set by the first SendRequestIfNeeded call and never reset; it gates both that call and
        /// the readiness handler.
        /// </summary>
        private bool _requestedAtLeastOnce;

        public LazyRepositoryRequestSender(Func<TRequest> requestFactory, IServerCommunicator serverCommunicator)
        {
            _requestFactory = requestFactory;
            _serverCommunicator = serverCommunicator;

            _serverCommunicator.IsReadyChanged += TryToSendRequest;
        }

        public void SendRequestIfNeeded()
        {
            if (_requestedAtLeastOnce)
            {
                return;
            }

            _requestedAtLeastOnce = true;
            TryToSendRequest();
        }

        private void TryToSendRequest()
        {
            if (_serverCommunicator.IsReady && _requestedAtLeastOnce)
            {
                var request = _requestFactory();
                _serverCommunicator.SendRequestWithoutSubscription(request);
            }
        }

        public void Dispose()
        {
            _serverCommunicator.IsReadyChanged -= TryToSendRequest;
        }
    }
}
