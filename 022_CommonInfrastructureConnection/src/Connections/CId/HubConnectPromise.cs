/*
 * Turns one connect attempt on an ICIdConnection into a promise. It subscribes to Connected and
 * Disconnected and then calls Connect. Whichever event comes first detaches both handlers and
 * completes the promise with Success or Failure. The singleton factory builds a new promise, and
 * so starts a new attempt, on each Create call.
 */
using Common.Domain.Connection;
using Common.Domain.CId;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Connection.Connections.CId
{
    public class HubConnectPromise : Promise<PromiseResult>
    {
        private readonly ICIdConnection _connection;

        public HubConnectPromise(ICIdConnection connection, IPublicCancellationToken publicCancellationToken)
            : base(publicCancellationToken)
        {
            _connection = connection;
            _connection.Connected += OnConnected;
            _connection.Disconnected += OnDisconnected;

            // The handlers are attached before Connect, so an event raised during Connect is not
            // missed.
            _connection.Connect(publicCancellationToken);
        }

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            // Detaching first means a later event from the same connection cannot complete the
            // promise a second time.
            Unsubscribe();
            RaiseCompleted(PromiseResult.Failure);
        }

        private void OnConnected()
        {
            Unsubscribe();
            RaiseCompleted(PromiseResult.Success);
        }

        private void Unsubscribe()
        {
            _connection.Connected -= OnConnected;
            _connection.Disconnected -= OnDisconnected;
        }
    }

    [Export(InstanceKind.Single, typeof(IHubConnectPromiseFactory))]
    public class HubConnectPromiseFactory : IHubConnectPromiseFactory
    {
        public IPromise<PromiseResult> Create(ICIdConnection connection, IPublicCancellationToken publicCancellationToken)
        {
            return new HubConnectPromise(connection, publicCancellationToken);
        }
    }
}
