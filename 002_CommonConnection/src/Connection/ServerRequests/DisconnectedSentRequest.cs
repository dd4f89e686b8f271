using System;
using Common.Domain.Connection;

namespace Common.Connection.Connection.ServerRequests
{
    /// <summary>
    /// A request that could not be sent because there is no connection: each Complete handler is
    /// called with ConnectionError as soon as it is added; Success never fires.
    /// </summary>
    public sealed class DisconnectedSentRequest : IServerRequest
    {
        public event Action<OperationResultArgs> Complete
        {
            add => value?.Invoke(new OperationResultArgs(OperationResult.ConnectionError));
            remove { }
        }

        public event Action Success
        {
            add { }
            remove { }
        }

        public string ClientMessageId => null;
    }
}
